/*
 * Declares the super-admin contract: login, plus report display, printing and paged export.
 */
using System.Collections.Generic;

namespace SuperAdmin
{
    public interface ISuperAdmin
    {
        void Login();
        List<object> DisplayReport();
        void PrintReport();
        void ExportReport(int page);
    }
}

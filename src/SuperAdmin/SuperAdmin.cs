/*
 * Implements ISuperAdmin with empty members: login, print and export do nothing, and DisplayReport
 * returns null.
 */
using System.Collections.Generic;

namespace SuperAdmin
{
    public class SuperAdmin : ISuperAdmin
    {
        public void Login()
        {

        }
        public List<object> DisplayReport()
        {
            return null;
        }
        public void PrintReport()
        {

        }
        public void ExportReport(int page)
        {

        }
    }
}

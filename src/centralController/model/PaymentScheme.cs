/*
 * Holds one paymentscheme row as public fields, one per column. GetCurrentPaymentScheme fills a
 * new object from the row with a given ID. SetPaymentScheme writes a given object's editable
 * fields back, but to the row of the static ins, so ins must be set before any save.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace centralController.model
{
    /// <summary>
    /// 收费策略，存于本地数据库 paymentscheme 表
    /// </summary>
    public class PaymentScheme
    {
        //当前使用的收费策略
        public static PaymentScheme ins;

        /// <summary>
        /// SetPaymentScheme neither writes this field nor reads it from its argument.
        /// </summary>
        public int paymentSchemeID;
        public int schemeType;
        //计费间隔(小时)
        public int chargeInterval;
        public int freeTime;
        public int firstChargeTime;
        public int firstCharge;
        public int intervalCharge;
        public int upperBound;
        public int eachCharge;
        public int overnightCharge;
        /// <summary>
        /// Read with GetString, so the times stay as text and are not parsed here.
        /// </summary>
        public string startChargeTime;
        public string endChargeTime;
        public int chargeStandard;
        public int monthCardCharge;
        public int seasonCardCharge;
        public int halfYearCardCharge;
        public int yearCardCharge;
        public int bookCharge;

        /// <summary>
        /// 读取编号为 id 的收费策略，无此记录或数据库异常时返回 null
        /// </summary>
        public static PaymentScheme GetCurrentPaymentScheme(int id)
        {
            PaymentScheme scheme = null;
            // Declared outside the try so that finally can close it on every path.
            MySqlDataReader dr = null;
            try
            {
                // The id is bound as a parameter rather than spliced into the SQL.
                dr = Monitor.Monitor.localDBOper.Query("select * from paymentscheme where paymentSchemeID = @id;", new MySqlParameter("@id", id));
                // A failed query (null reader) and a missing row both return null. If several rows
                // match, only the first is used.
                if (dr != null && dr.Read())
                {
                    // If any column read throws, the catch drops this partly filled object and
                    // returns null.
                    scheme = new PaymentScheme();
                    scheme.paymentSchemeID = dr.GetInt32("paymentSchemeID");
                    scheme.schemeType = dr.GetInt32("schemeType");
                    scheme.chargeInterval = dr.GetInt32("chargeInterval");
                    scheme.freeTime = dr.GetInt32("freeTime");
                    scheme.firstChargeTime = dr.GetInt32("firstChargeTime");
                    scheme.firstCharge = dr.GetInt32("firstCharge");
                    scheme.intervalCharge = dr.GetInt32("intervalCharge");
                    scheme.upperBound = dr.GetInt32("upperBound");
                    scheme.eachCharge = dr.GetInt32("eachCharge");
                    scheme.overnightCharge = dr.GetInt32("overnightCharge");
                    scheme.startChargeTime = dr.GetString("startChargeTime");
                    scheme.endChargeTime = dr.GetString("endChargeTime");
                    scheme.chargeStandard = dr.GetInt32("chargeStandard");
                    scheme.monthCardCharge = dr.GetInt32("monthCardCharge");
                    scheme.seasonCardCharge = dr.GetInt32("seasonCardCharge");
                    scheme.halfYearCardCharge = dr.GetInt32("halfYearCardCharge");
                    scheme.yearCardCharge = dr.GetInt32("yearCardCharge");
                    scheme.bookCharge = dr.GetInt32("bookCharge");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("读取收费策略异常，" + ex.Message);
                scheme = null;
            }
            finally
            {
                if (dr != null)
                {
                    // Closing the reader also closes its connection, since Query opens it with
                    // CommandBehavior.CloseConnection.
                    dr.Close();
                }
            }
            return scheme;
        }

        /// <summary>
        /// 以 scheme 中对话框可编辑的各项覆盖当前策略(ins)的记录；schemeType 与 chargeInterval 保持不变
        /// </summary>
        public static bool SetPaymentScheme(PaymentScheme scheme)
        {
            // UpdateTransaction runs this one statement, so it commits as a whole or not at all,
            // and the result is true only after a commit.
            string sql = "update paymentscheme set freeTime = @freeTime,firstChargeTime = @firstChargeTime,firstCharge = @firstCharge,"
                + "intervalCharge = @intervalCharge,upperBound = @upperBound,eachCharge = @eachCharge,overnightCharge = @overnightCharge,"
                + "startChargeTime = @startChargeTime,endChargeTime = @endChargeTime,chargeStandard = @chargeStandard,"
                + "monthCardCharge = @monthCardCharge,seasonCardCharge = @seasonCardCharge,halfYearCardCharge = @halfYearCardCharge,"
                + "yearCardCharge = @yearCardCharge,bookCharge = @bookCharge where paymentSchemeID = @paymentSchemeID;";
            // The row key comes from ins, not from scheme, so a scheme with another
            // paymentSchemeID still updates the current row. A null ins throws before the call,
            // and nothing here catches it.
            return Monitor.Monitor.localDBOper.UpdateTransaction(new List<string> { sql },
                new MySqlParameter("@freeTime", scheme.freeTime),
                new MySqlParameter("@firstChargeTime", scheme.firstChargeTime),
                new MySqlParameter("@firstCharge", scheme.firstCharge),
                new MySqlParameter("@intervalCharge", scheme.intervalCharge),
                new MySqlParameter("@upperBound", scheme.upperBound),
                new MySqlParameter("@eachCharge", scheme.eachCharge),
                new MySqlParameter("@overnightCharge", scheme.overnightCharge),
                new MySqlParameter("@startChargeTime", scheme.startChargeTime),
                new MySqlParameter("@endChargeTime", scheme.endChargeTime),
                new MySqlParameter("@chargeStandard", scheme.chargeStandard),
                new MySqlParameter("@monthCardCharge", scheme.monthCardCharge),
                new MySqlParameter("@seasonCardCharge", scheme.seasonCardCharge),
                new MySqlParameter("@halfYearCardCharge", scheme.halfYearCardCharge),
                new MySqlParameter("@yearCardCharge", scheme.yearCardCharge),
                new MySqlParameter("@bookCharge", scheme.bookCharge),
                new MySqlParameter("@paymentSchemeID", ins.paymentSchemeID));
        }
    }
}

/*
 * Tests the database layer, record queries and the payment-scheme dialog against the local MySQL
 * database named in App.config. Each test builds its own DBOperation, puts it into Monitor's
 * static localDBOper, and deletes rows whose plates start with 测 both before and after the test.
 * Dispose puts back the saved Monitor connection and PaymentScheme.ins, so tests that swap them
 * don't leak into others. The dialog test runs the form on its own STA thread, closes its message
 * boxes with a timer, and carries any failure back to the test thread. It then restores the scheme
 * row it changed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using centralController.model;
using db;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MySql.Data.MySqlClient;
using Xunit;

namespace centralController.Tests
{
    /// <summary>
    /// 数据库层、最近停车记录、记录查询与收费策略；使用 App.config 中的本地库，测试行以"测"开头的号牌标记。
    /// </summary>
    public class DbTests : IDisposable
    {
        private readonly string localConnStr = ConfigurationManager.AppSettings.Get("localDBConnStr");
        /// <summary>
        /// Saved at construction so that Dispose can put back whatever a test replaces.
        /// </summary>
        private readonly DBOperation savedLocal = Monitor.Monitor.localDBOper;
        private readonly PaymentScheme savedIns = PaymentScheme.ins;
        private readonly DBOperation local;

        public DbTests()
        {
            // If InitConnPooling fails, the test fails in its constructor before any data is
            // touched.
            local = new DBOperation(localConnStr, 10);
            Assert.True(local.InitConnPooling(2));
            Monitor.Monitor.localDBOper = local;
            // Clears 测 rows that an earlier failed run may have left, so Contains, count and
            // Single checks see only this test's rows.
            Exec("delete from parkingrecords where numberPlate like '测%';", "delete from vehicle where numberPlate like '测%';");
        }

        public void Dispose()
        {
            Exec("delete from parkingrecords where numberPlate like '测%';", "delete from vehicle where numberPlate like '测%';");
            local.DBClose();
            Monitor.Monitor.localDBOper = savedLocal;
            PaymentScheme.ins = savedIns;
        }

        private void Exec(params string[] sqls)
        {
            // The statements run as one transaction, and the call must report success.
            Assert.True(local.UpdateTransaction(sqls.ToList()));
        }

        private void AddRecord(string plate, DateTime parkTime)
        {
            // Plate and time are spliced into the SQL text, and every other column gets a fixed
            // value. The time uses the same yyyy-MM-dd HH:mm:ss format that the record queries
            // return.
            Exec("INSERT INTO parkingrecords (userID,numberPlate,parkingSpaceID,garageID,parkingRecordsState,realParkTime,receiptNum) values (1,'"
                + plate + "',1,1,3,'" + parkTime.ToString("yyyy-MM-dd HH:mm:ss") + "',1);");
        }

        [Fact]
        public void AnUnreachableServerFailsThePoolAndGivesNoScheme()
        {
            // The replacement points the pool at port 1 only if the string contains "port=3306"
            // exactly. With that port unreachable, pooling fails and Query gives null rather than
            // throwing.
            DBOperation dead = new DBOperation(localConnStr.Replace("port=3306", "port=1"), 2);
            Assert.False(dead.InitConnPooling(2));
            Assert.Null(dead.Query("select 1;"));

            // 数据库不可用时对话框据此提示并关闭
            Monitor.Monitor.localDBOper = dead;
            // With the failing connection in Monitor, GetCurrentPaymentScheme(1) gives null;
            // Dispose puts the real connection back.
            Assert.Null(PaymentScheme.GetCurrentPaymentScheme(1));
        }

        [Fact]
        public void AnOpenReaderDoesNotBlockQueriesAndUpdatesOnTheSameObject()
        {
            Exec("insert into vehicle (numberPlate,vehicleTypeID,vehiclepParkState) values ('测A00001',NULL,'1');");
            // The first reader stays open through an update and a second query on the same
            // DBOperation. MySql.Data allows one open reader per connection, so this passes only
            // if those calls don't run on the reader's connection.
            MySqlDataReader reader = local.Query("select * from vehicle where numberPlate = '测A00001';");
            Assert.True(reader.Read());

            Assert.True(local.UpdateTransaction(new List<string> { "update vehicle set vehiclepParkState = 2 where numberPlate = '测A00001';" }));
            MySqlDataReader second = local.Query("select vehiclepParkState from vehicle where numberPlate = '测A00001';");
            Assert.True(second.Read());
            // vehiclepParkState was inserted as '1' and updated to 2; reading 2 shows that the
            // update is visible to a new query.
            Assert.Equal(2, second.GetInt32(0));
            second.Close();
            reader.Close();
        }

        [Fact]
        public void AFailingStatementRollsBackTheWholeList()
        {
            // The second statement fails on a missing table, so Insert must report false and undo
            // the first insert as well. count(*) comes back as a 64-bit value, hence 0L.
            Assert.False(local.Insert(new List<string>
            {
                "insert into vehicle (numberPlate,vehicleTypeID,vehiclepParkState) values ('测A00002',NULL,'1');",
                "insert into nosuchtable values (1);"
            }));
            MySqlDataReader reader = local.Query("select count(*) from vehicle where numberPlate = '测A00002';");
            Assert.True(reader.Read());
            Assert.Equal(0L, reader.GetInt64(0));
            reader.Close();
        }

        [Fact]
        public void RecentRecordsShowTodayAndYesterdayButNotLastWeek()
        {
            // Today's and yesterday's records should fall in the recent list, but a record from
            // seven days ago should not.
            AddRecord("测B00001", DateTime.Now);
            AddRecord("测B00002", DateTime.Now.AddDays(-1));
            AddRecord("测B00003", DateTime.Now.AddDays(-7));

            // An empty plate and empty dates ask for the recent list; column 2 of each row is the
            // plate.
            List<string> plates = Monitor.Monitor.GetParkingRecords("", "", "").Select(r => (string)r[2]).ToList();
            Assert.Contains("测B00001", plates);
            Assert.Contains("测B00002", plates);
            Assert.DoesNotContain("测B00003", plates);
        }

        [Fact]
        public void RecordsManagerSearchesByPlateAndDateRange()
        {
            // Ten days back keeps these rows out of the recent-records test. The 23:00 and 01:00
            // rows fall within [day, day+1), and the row three days earlier falls outside it.
            DateTime day = DateTime.Today.AddDays(-10);
            AddRecord("测C00001", day.AddHours(23));
            AddRecord("测C00001", day.AddDays(-3));
            AddRecord("测C00002", day.AddHours(1));

            // 记录管理窗口把结束日期加一天传入
            List<object[]> found = Monitor.Monitor.GetParkingRecords("测C00001", day.ToString("yyyy-MM-dd"), day.AddDays(1).ToString("yyyy-MM-dd"));
            Assert.Single(found);
            // Column 4 holds the park time as a formatted string, so the single match must be the
            // 23:00 row.
            Assert.Equal(day.AddHours(23).ToString("yyyy-MM-dd HH:mm:ss"), found[0][4]);
            // Without a plate, both 测C rows in the range come back.
            Assert.Equal(2, Monitor.Monitor.GetParkingRecords("", day.ToString("yyyy-MM-dd"), day.AddDays(1).ToString("yyyy-MM-dd"))
                .Count(r => ((string)r[2]).StartsWith("测C")));
            // An unknown plate gives an empty list rather than null.
            Assert.Empty(Monitor.Monitor.GetParkingRecords("测Z99999", day.ToString("yyyy-MM-dd"), day.AddDays(1).ToString("yyyy-MM-dd")));
        }

        private static T Field<T>(object form, string name)
        {
            // Reads a private instance field by name; a wrong name makes GetField return null, and
            // the call then throws a NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static string ClickAndCloseMessage(Button button)
        {
            // PerformClick runs the handler at once on the calling thread, which must be the
            // form's UI thread.
            return CloseMessage(button.FindForm(), button.PerformClick);
        }

        /// <summary>
        /// 在界面线程上做 action，关闭随之弹出的消息框，返回其标题(无消息框为 null)
        /// </summary>
        internal static string CloseMessage(Form owner, Action action)
        {
            string caption = null;
            // A WinForms timer ticks through this thread's message loop, which keeps running while
            // a modal MessageBox is open. That lets it close the box the action opened; if no box
            // opens, caption stays null.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != owner && f.Visible);
                if (box != null)
                {
                    caption = box.Text;
                    box.Close();
                }
            };
            timer.Start();
            action();
            // Disposing stops the timer, so a box that appears after action returns is neither
            // closed nor recorded.
            timer.Dispose();
            return caption;
        }

        /// <summary>
        /// 收费策略对话框：显示所存策略，启动修改后保存(非数字提示失败且不保存)，取消恢复显示；
        /// 对话框不含的 schemeType 与 chargeInterval 保持原值。窗体需要 X 显示(xvfb-run)。
        /// </summary>
        [Fact]
        public void SchemeDialogShowsSavesAfterUnlockAndCancelRestores()
        {
            // The stored scheme is kept for the comparisons and for the restore in finally.
            PaymentScheme stored = PaymentScheme.GetCurrentPaymentScheme(1);
            // Sets the two columns to 2 and 3 so that the final check can tell whether saving kept
            // them.
            Exec("update paymentscheme set schemeType = 2, chargeInterval = 3 where paymentSchemeID = 1;");
            PaymentScheme.ins = PaymentScheme.GetCurrentPaymentScheme(1);
            Exception error = null;
            // Failures on this thread are caught into error and asserted after Join; otherwise
            // they would never reach xunit.
            Thread ui = new Thread(() =>
            {
                FormPaymentScheme form = new FormPaymentScheme();
                try
                {
                    form.Show();
                    // Processes pending messages so that the shown form is ready before its boxes
                    // are read.
                    Application.DoEvents();
                    TextBoxX freeTime = Field<TextBoxX>(form, "tbx_freeTime");
                    TextBoxX bookCharge = Field<TextBoxX>(form, "tbx_bookCharge");
                    Assert.Equal(stored.freeTime.ToString(), freeTime.Text);
                    Assert.Equal(stored.startChargeTime, Field<TextBoxX>(form, "tbx_startChargeTime").Text);
                    Assert.True(bookCharge.ReadOnly);

                    Field<ButtonX>(form, "btnx_enableModify").PerformClick();
                    Assert.False(bookCharge.ReadOnly);
                    freeTime.Text = (stored.freeTime + 4).ToString();
                    // "abc" is not a number, so saving must show a 提示 box, leave freeTime in the
                    // database unchanged and keep the boxes editable.
                    bookCharge.Text = "abc";
                    Assert.Equal("提示", ClickAndCloseMessage(Field<ButtonX>(form, "btnx_confirmModification")));
                    Assert.Equal(stored.freeTime, PaymentScheme.GetCurrentPaymentScheme(1).freeTime);
                    Assert.False(bookCharge.ReadOnly);

                    // With 13 the save goes through, also under a 提示 box, and the boxes become
                    // read-only again.
                    bookCharge.Text = "13";
                    Assert.Equal("提示", ClickAndCloseMessage(Field<ButtonX>(form, "btnx_confirmModification")));
                    Assert.True(bookCharge.ReadOnly);

                    Field<ButtonX>(form, "btnx_enableModify").PerformClick();
                    freeTime.Text = "99";
                    // Cancel shows the saved freeTime (stored + 4) again instead of the typed 99,
                    // and locks the box.
                    Field<ButtonX>(form, "btnx_cancelModify").PerformClick();
                    Assert.Equal((stored.freeTime + 4).ToString(), freeTime.Text);
                    Assert.True(freeTime.ReadOnly);
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    form.Dispose();
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            try
            {
                Assert.Null(error);
                PaymentScheme saved = PaymentScheme.GetCurrentPaymentScheme(1);
                // Expected: schemeType 2 and chargeInterval 3 kept, freeTime and bookCharge from
                // the dialog, and upperBound unchanged. For example, a stored freeTime of 15
                // should be saved as 19.
                Assert.Equal(new object[] { 2, 3, stored.freeTime + 4, 13, stored.upperBound },
                    new object[] { saved.schemeType, saved.chargeInterval, saved.freeTime, saved.bookCharge, saved.upperBound });
            }
            finally
            {
                // The two columns are restored by SQL and the rest through SetPaymentScheme, and
                // ins is set back to the stored object.
                Exec("update paymentscheme set schemeType = " + stored.schemeType + ", chargeInterval = " + stored.chargeInterval + " where paymentSchemeID = 1;");
                PaymentScheme.ins = stored;
                PaymentScheme.SetPaymentScheme(stored);
            }
        }
    }
}

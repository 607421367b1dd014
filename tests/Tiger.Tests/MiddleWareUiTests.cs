using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using Tiger.MiddleWare.UI;
using Xunit;
using static Tiger.Tests.UiTest;

namespace Tiger.Tests
{
    /// <summary>
    /// Tiger.MiddleWare, the management UI: the rules its screens rest on, through the forms' own handlers: the
    /// settings window's round trip, the registration window's refusal, the online window's list.
    /// Message boxes the handlers show are closed by a timer on the same thread.
    /// </summary>
    public class MiddleWareUiTests : IDisposable
    {
        private readonly string appName = "TigerTestUi" + Guid.NewGuid().ToString("N");

        public MiddleWareUiTests()
        {
            // The UI's settings live in the registry under Program.AppName: each test gives the UI a
            // business GlobalHelper of a name of its own, the same name in Program.AppName, so what it
            // saves is what ReCreateGlobalHelper reads back, whichever class ran before. The shared
            // message starts empty.
            Program.AppName = appName;
            bool state = true;
            Tiger.MiddleWare.Business.Message msg = new Tiger.MiddleWare.Business.Message();
            GlobalHelper._Global = new Tiger.MiddleWare.Business.GlobalHelper(appName, ref state, ref msg);
            GlobalHelper._GlobalMsg = new Tiger.MiddleWare.Business.Message();
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + appName, false);
        }

        [Fact]
        public void SettingsSavedAreReadBackWhenTheWindowOpensAgain()
        {
            OnUiThread(() =>
            {
                FrmSvrSetting first = Closing(() => new FrmSvrSetting(false));
                Field<ComboBox>(first, "cbb_database").SelectedIndex = 1;
                Field<TextBox>(first, "tb_DatabaseServer").Text = "127.0.0.1";
                Field<NumericUpDown>(first, "num_DatabasePort").Value = 1;
                Field<NumericUpDown>(first, "num_middlewarePort").Value = 18698;
                Field<TextBox>(first, "tb_database_uid").Text = "testuser";
                Field<TextBox>(first, "tb_database_pwd").Text = "testpw";
                Closing(() => Call(first, "bt_save_Click"));

                FrmSvrSetting second = Closing(() => new FrmSvrSetting(false));
                Assert.Equal("127.0.0.1", Field<TextBox>(second, "tb_DatabaseServer").Text);
                Assert.Equal(1m, Field<NumericUpDown>(second, "num_DatabasePort").Value);
                Assert.Equal(18698m, Field<NumericUpDown>(second, "num_middlewarePort").Value);
                Assert.Equal("testuser", Field<TextBox>(second, "tb_database_uid").Text);
                Assert.Equal(1, Field<ComboBox>(second, "cbb_database").SelectedIndex);
            });
        }

        [Fact]
        public void RegistrationRefusesAMadeUpNumber()
        {
            OnUiThread(() =>
            {
                FrmRegister frm = new FrmRegister();
                Field<TextBox>(frm, "tb_serialNo").Text = "TG2024-ABCDE";
                Field<TextBox>(frm, "tb_registerNo").Text = "1234-5678-9012-3456-7890";
                int boxes = Closing(() => Call(frm, "btn_enter_Click"));

                Assert.Equal(1, boxes);
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.Null(frm.RegisterNo);
                Assert.False(string.IsNullOrEmpty(GlobalHelper._GlobalMsg.ToString()));
            });
        }

        [Fact]
        public void OnlineListIsParsedAndFilteredByBranch()
        {
            int port = FreePort();
            ServiceHost host = new ServiceHost(typeof(OnlineService), new Uri("http://127.0.0.1:" + port + "/"));
            host.AddServiceEndpoint(typeof(IOnlineService), new BasicHttpBinding(), "");
            host.Open();
            try
            {
                OnUiThread(() =>
                {
                    FrmOnLine frm = new FrmOnLine("http://127.0.0.1:" + port + "/");
                    Field<TextBox>(frm, "tb_branchNo").Text = "01";
                    Call(frm, "btn_search_Click");

                    DataGridView grid = Field<DataGridView>(frm, "dg_object");
                    Assert.Equal(1, grid.Rows.Count);
                    Assert.Equal("01", grid.Rows[0].Cells[1].Value);
                    Assert.Equal("T9", grid.Rows[0].Cells[2].Value);
                });
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void OnlineSearchFailsWhenNoServiceAnswers()
        {
            int port = FreePort();
            OnUiThread(() =>
            {
                FrmOnLine frm = new FrmOnLine("http://127.0.0.1:" + port + "/");
                TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => Call(frm, "btn_search_Click"));
                Assert.IsAssignableFrom<CommunicationException>(e.InnerException);
            });
        }

        [Fact]
        public void ClosingADialogReturnsToTheWindowThatOpenedIt()
        {
            OnUiThread(() =>
            {
                // Under Mono the UI runs double-run: a hidden window with a tray icon ends the process.
                Assert.True(Program.IsDoubleRun);
                FrmSvrSetting owner = Closing(() => new FrmSvrSetting(false));
                owner.Show();
                var dialog = new Tiger.MiddleWare.UI.Action.Alipay.FrmCheckAlipayType();
                dialog.Shown += (s, e) => Call(dialog, "btn_enter_Click");

                Assert.Equal(DialogResult.OK, dialog.ShowDialog(owner));
                Assert.True(owner.Visible && owner.Enabled);
                owner.Close();
            });
        }

        /// <summary>
        /// The service side of GetOnline as the UI's client contract names it.
        /// </summary>
        [ServiceContract(Name = "IMiddleWare", Namespace = "http://tempuri.org/")]
        public interface IOnlineService
        {
            [OperationContract]
            byte[] GetOnline();
        }

        public class OnlineService : IOnlineService
        {
            public byte[] GetOnline()
            {
                var list = new[]
                {
                    new OnlineInfo { BranchNo = "01", TerminalNo = "T9", EndUserDate = new DateTime(2024, 3, 2, 8, 0, 0, DateTimeKind.Utc) },
                    new OnlineInfo { BranchNo = "02", TerminalNo = "T1", EndUserDate = new DateTime(2024, 3, 2, 9, 0, 0, DateTimeKind.Utc) }
                };
                return Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(list));
            }
        }

        [Fact]
        public void SmsSettingsSavedAreHandedToTheOpener()
        {
            OnUiThread(() =>
            {
                FrmSmsTerraceSetting frm = new FrmSmsTerraceSetting();
                Field<ComboBox>(frm, "cmb_SmsTerrace").Text = "蓝天短信";
                Field<TextBox>(frm, "tb_account").Text = "acct";
                Call(frm, "bt_save_Click");

                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(Tiger.MiddleWare.Models.SmsTerrace.KLT, frm.Sender.SmsTerrace);
                Assert.Equal("acct", frm.Sender.SenderAccount);
            });
        }

        [Fact]
        public void PackageRowPutsEachValueUnderItsColumn()
        {
            OnUiThread(() =>
            {
                USoftPackageController control = new USoftPackageController();
                Tiger.MiddleWare.Models.PackageInfo package = new Tiger.MiddleWare.Models.PackageInfo
                {
                    packageGuid = "g1",
                    PackType = Tiger.MiddleWare.Models.PackageType.AppSetup,
                    FileName = "Setup_App12.zip",
                    FileType = ".zip",
                    VersionNo = "12"
                };
                control.GetType().GetMethod("BindDataGrid", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { package });

                DataGridViewRow row = Field<DataGridView>(control, "dg_object").Rows[0];
                Assert.Equal("AppSetup", row.Cells["Category"].Value);
                Assert.Equal("Setup_App12.zip", row.Cells["FileName"].Value);
                Assert.Equal("12", row.Cells["VersionNo"].Value);
                Assert.Equal("删除", row.Cells["OptionDelete"].Value);

                // No file chosen: "all" ticks every row and "save" adds nothing (neither asks for a file);
                // "delete selected" asks to delete each ticked row (no server here, so each fails and stays).
                control.GetType().GetMethod("BindDataGrid", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { package });
                Assert.Equal(0, Closing(() => Field<Button>(control, "btn_all").PerformClick()));
                Assert.All(Field<DataGridView>(control, "dg_object").Rows.Cast<DataGridViewRow>(), r => Assert.Equal(true, r.Cells["checkbox"].Value));
                Assert.Equal(0, Closing(() => Field<Button>(control, "btn_save").PerformClick()));
                Assert.Equal(2, Closing(() => Field<Button>(control, "btn_delete").PerformClick()));
            });
        }
    }
}

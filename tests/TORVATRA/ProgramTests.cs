/*
 * Drives the feeder board settings dialog as a user would and checks what it writes into USR_DATA,
 * then checks saving and loading of the settings file. The dialog is shown modally and acted on
 * from its Shown handler, so the controls are live and pressing OK or Cancel ends ShowDialog.
 * Controls are found by their names, so a renamed control makes Find fail. The file test uses a
 * GUID-named temp folder and deletes it at the end.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EVDANO;
using EVDANO.vs_Forms;
using Xunit;

namespace Tests.TORVATRA
{
    public class ProgramTests
    {
        /// <summary>
        /// Find searches nested containers and takes the first match; a missing name throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        // Shows the real dialog modally, lets the action act on it once it is up, and returns
        // what the dialog returned.
        private static DialogResult ShowDialog(Form_FeederBoardSetting form, Action<Form_FeederBoardSetting> action)
        {
            // The action must close the form, otherwise ShowDialog never returns.
            form.Shown += (sender, e) => action(form);
            return form.ShowDialog();
        }

        [Fact]
        public void FeederBoardDialogShowsValuesAndOkWritesThemBack()
        {
            // Values are set before the form is built so that the form shows them.
            USR_DATA usr = new USR_DATA();
            usr.mSlotBoard.mSltL[1] = 21;
            usr.mSlotBoard.mEmpR[0] = 7;
            usr.mSlotBoard.mAntT[1] = AntType.Ant1001;
            using (Form_FeederBoardSetting form = new Form_FeederBoardSetting(usr))
            {
                DialogResult result = ShowDialog(form, f =>
                {
                    // As traced here and below, numericUpDown_b_slt_l shows mSltL[1] and
                    // numericUpDown_fempr shows mEmpR[0]; on OK numericUpDown_f_slt_r writes
                    // mSltR[0] and numericUpDown_bempl writes mEmpL[1].
                    Assert.Equal(21m, Find<NumericUpDown>(f, "numericUpDown_b_slt_l").Value);
                    Assert.Equal(7m, Find<NumericUpDown>(f, "numericUpDown_fempr").Value);
                    Assert.True(Find<Panel>(f, "panel_b23").Visible);

                    // Index 2 in comboBox1 hides panel_b23 and panel_b11, shows panel_b12, and on
                    // OK stores Ant1010 in mAntT[1].
                    Find<ComboBox>(f, "comboBox1").SelectedIndex = 2;
                    Assert.False(Find<Panel>(f, "panel_b23").Visible);
                    Assert.False(Find<Panel>(f, "panel_b11").Visible);
                    Assert.True(Find<Panel>(f, "panel_b12").Visible);

                    Find<NumericUpDown>(f, "numericUpDown_f_slt_r").Value = 30;
                    Find<NumericUpDown>(f, "numericUpDown_bempl").Value = 4;
                    Find<Button>(f, "button_ok").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
            }
            Assert.Equal(30, usr.mSlotBoard.mSltR[0]);
            Assert.Equal(4, usr.mSlotBoard.mEmpL[1]);
            Assert.Equal(21, usr.mSlotBoard.mSltL[1]);
            Assert.Equal(AntType.Ant1010, usr.mSlotBoard.mAntT[1]);
            // mAntT[0] keeps its default Ant1111, since its combo box was not touched.
            Assert.Equal(AntType.Ant1111, usr.mSlotBoard.mAntT[0]);
        }

        [Fact]
        public void FeederBoardDialogCancelWritesNothing()
        {
            USR_DATA usr = new USR_DATA();
            using (Form_FeederBoardSetting form = new Form_FeederBoardSetting(usr))
            {
                DialogResult result = ShowDialog(form, f =>
                {
                    Find<NumericUpDown>(f, "numericUpDown_f_slt_l").Value = 40;
                    Find<ComboBox>(f, "comboBox2").SelectedIndex = 0;
                    Find<Button>(f, "button_cancel").PerformClick();
                });
                Assert.Equal(DialogResult.Cancel, result);
            }
            // A fresh SlotBoard supplies the defaults, showing that the edits never reached usr.
            Assert.Equal(new SlotBoard().mSltL, usr.mSlotBoard.mSltL);
            Assert.Equal(AntType.Ant1111, usr.mSlotBoard.mAntT[0]);
        }

        [Fact]
        public void SavedSettingsLoadBackWithTheirSlotBoardValues()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "USR_DATA.dat");
            // The folder does not exist yet, so this load gives defaults with mPlateNum 48; the
            // save below must create the folder, as Directory.Delete expects to find it.
            Assert.Equal(48, global::TORVATRA.Program.LoadSettings(path).mSlotBoard.mPlateNum);

            USR_DATA usr = new USR_DATA();
            usr.mSlotBoard.mSltL[0] = 17;
            usr.mSlotBoard.mAntT[0] = AntType.Ant1010;
            global::TORVATRA.Program.SaveSettings(usr, path);

            USR_DATA loaded = global::TORVATRA.Program.LoadSettings(path);
            Assert.Equal(17, loaded.mSlotBoard.mSltL[0]);
            Assert.Equal(AntType.Ant1010, loaded.mSlotBoard.mAntT[0]);
            Directory.Delete(Path.GetDirectoryName(path), true);
        }
    }
}

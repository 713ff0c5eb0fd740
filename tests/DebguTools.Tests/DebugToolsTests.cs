/*
 * xUnit tests that open the real Form1 or a bare GirdDisp, work the controls as a user would, and
 * compare the driver calls logged to the file named by ULTRASOUNDFC_LOG. Board gathers the
 * helpers: Calls empties the log, runs an action and returns the lines it produced; Open builds
 * and shows a form, optionally connecting with an existing bit file; Find and Mouse reach controls
 * by name and raise mouse events. The log file and the environment variables are shared by the
 * whole process, which is why test parallelization is turned off.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FC_TIComponents;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DebguTools.Tests
{
    // Drives the program's windows as a user does; what reached the board is read back from the
    // log of the driver stand-in (stubs/UltrasoundFC.c).
    public static class Board
    {
        /// <summary>
        /// GetTempFileName creates both files, so BitFile exists but is empty, and one log path
        /// serves every test.
        /// </summary>
        static readonly string log = Path.GetTempFileName();
        public static readonly string BitFile = Path.GetTempFileName();

        /// <summary>
        /// Runs before Board is first used, so the variable is set before any form opened through
        /// Board touches the driver.
        /// </summary>
        static Board()
        {
            Environment.SetEnvironmentVariable("ULTRASOUNDFC_LOG", log);
        }

        /// <summary>The driver calls that the action made, one line each.</summary>
        public static string[] Calls(Action action)
        {
            // Emptying the log first leaves in the result only the lines the action wrote.
            File.WriteAllText(log, "");
            action();
            return File.ReadAllLines(log);
        }

        /// <summary>
        /// Shows the form so its controls exist as on screen; with connect true it enters BitFile
        /// and clicks Connect, the same steps ConnectsAndDisconnects takes by hand.
        /// </summary>
        public static Form1 Open(bool connect)
        {
            Form1 form = new Form1();
            form.Show();
            if (connect)
            {
                Calls(() =>
                {
                    Find<TextBox>(form, "textBoxFpga").Text = BitFile;
                    Find<Button>(form, "buttonConnect").PerformClick();
                });
            }
            return form;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls by Name; a name that is not found throws
            // IndexOutOfRangeException rather than returning null.
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static void Mouse(Control grid, string on, int x, int y)
        {
            // The grid's picture box takes the mouse; its protected On... methods raise the events
            // that GirdDisp wires.
            typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid.Controls[0], new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>Clicks the middle of a cell (from 0) in a row (0 top, 2 bottom).</summary>
        public static void ClickCell(GirdDisp grid, int cell, int row)
        {
            // The formula keeps 8 pixels on each side outside the cells. Example: width 560, 4
            // cells, cell 1 gives x = 8 + 3 × 544 / 8 = 212; height 145 puts row 0 at y = 24 and
            // row 2 at y = 120.
            Mouse(grid, "OnMouseClick", 8 + (2 * cell + 1) * (grid.Width - 16) / (2 * grid.GirdNumber),
                (2 * row + 1) * grid.Height / 6);
        }
    }

    public class Form1Jobs
    {
        [Fact]
        public void ConnectsAndDisconnects()
        {
            using (Form1 form = Board.Open(false))
            {
                // Connecting logs the bit file path and the clock set-up; disconnecting must log
                // exactly one call and restore both texts.
                Button connect = Board.Find<Button>(form, "buttonConnect");
                string[] calls = Board.Calls(() =>
                {
                    Board.Find<TextBox>(form, "textBoxFpga").Text = Board.BitFile;
                    connect.PerformClick();
                });
                Assert.Equal("Connected", Board.Find<Label>(form, "labelStatus").Text);
                Assert.Equal("Disconnect", connect.Text);
                Assert.Contains("TX_Construct(" + Board.BitFile + ")", calls);
                Assert.Contains("SetLMKMainFreg(1, 40.00)", calls);
                Assert.Contains("SynchronizeLMKOutput(1)", calls);

                Assert.Equal(new[] { "TX_Destruct()" }, Board.Calls(connect.PerformClick));
                Assert.Equal("Not connected", Board.Find<Label>(form, "labelStatus").Text);
                Assert.Equal("Connect", connect.Text);
            }
        }

        [Fact]
        public void MissingBitFileLeavesNothingReachingTheBoard()
        {
            // Not wrapped in using: the action closes the form itself, and even that close must
            // log nothing.
            Form1 form = Board.Open(false);
            string[] calls = Board.Calls(() =>
            {
                Board.Find<TextBox>(form, "textBoxFpga").Text = Board.BitFile + ".missing";
                Board.Find<Button>(form, "buttonConnect").PerformClick();
            });
            Assert.Equal("Not connected", Board.Find<Label>(form, "labelStatus").Text);
            // With the file absent the link check reports 0 and the board is destroyed exactly
            // once, after which Setup, Fire and closing send nothing.
            Assert.Contains("IsDataLinkReady() = 0", calls);
            Assert.Single(calls, "TX_Destruct()");

            Assert.Empty(Board.Calls(() =>
            {
                Board.Find<Button>(form, "buttonSetup").PerformClick();
                Board.Find<CheckBox>(form, "checkBoxFire").Checked = true;
                form.Close();
            }));
        }

        [Fact]
        public void ReadsTheBoardIdOrFallsBack()
        {
            using (Form1 form = Board.Open(true))
            {
                Button board = Board.Find<Button>(form, "buttonBoard");
                Label id = Board.Find<Label>(form, "labelBoard");
                // A model of 0 from the driver shows as 10000; the environment variable changes
                // what the driver reports, and TXtools also keeps it in the static uBoardId.
                Assert.Equal(new[] { "GetTXBoardModel() = 0" }, Board.Calls(board.PerformClick));
                Assert.Equal("10000", id.Text);
                try
                {
                    Environment.SetEnvironmentVariable("ULTRASOUNDFC_BOARD_MODEL", "20001");
                    board.PerformClick();
                    Assert.Equal("20001", id.Text);
                    Assert.Equal(20001u, TXtools.uBoardId);
                }
                finally
                {
                    // Cleared in finally so later tests see the default model again.
                    Environment.SetEnvironmentVariable("ULTRASOUNDFC_BOARD_MODEL", null);
                }
            }
        }

        [Fact]
        public void SetsUpTheBeamFormerInCwAndNormalMode()
        {
            using (Form1 form = Board.Open(true))
            {
                CheckBox cw = Board.Find<CheckBox>(form, "checkBoxCW");
                CheckBox external = Board.Find<CheckBox>(form, "checkBoxPllSelect");
                Button setup = Board.Find<Button>(form, "buttonSetup");
                // Between the two Setup clicks only CW, External PLL and Invert fire change. The
                // log shows CW choosing ConfigBFCWOutput over ConfigBFNormalOutput, External PLL
                // the last argument of SetBFPLLInputMode, and Invert fire the fourth config
                // argument.
                cw.Checked = true;
                external.Checked = true;
                Board.Find<CheckBox>(form, "checkBoxPllEn").Checked = true;
                Board.Find<NumericUpDown>(form, "numericFreq").Value = 12.5m;
                Board.Find<NumericUpDown>(form, "numericPatternLen").Value = 16;
                Board.Find<NumericUpDown>(form, "numericPatternLen2").Value = 8;
                Assert.Equal(new[] { "SetBFPLLInputMode(0, 1)", "ConfigBFCWOutput(0, 12.50, 16, 0, 1)", "GetErrorCode() = 0" },
                    Board.Calls(setup.PerformClick));
                // The grid follows Pattern len 2 through that control's own handler, not through
                // Setup.
                Assert.Equal(8, Board.Find<GirdDisp>(form, "girdDisp1").GirdNumber);

                cw.Checked = false;
                external.Checked = false;
                Board.Find<CheckBox>(form, "checkBoxInvFire").Checked = true;
                Assert.Equal(new[] { "SetBFPLLInputMode(0, 0)", "ConfigBFNormalOutput(0, 12.50, 16, 1, 1)", "GetErrorCode() = 0" },
                    Board.Calls(setup.PerformClick));
            }
        }

        [Fact]
        public void SetsOneChannelWithThePatternDrawnOnTheGrid()
        {
            using (Form1 form = Board.Open(true))
            {
                GirdDisp grid = Board.Find<GirdDisp>(form, "girdDisp1");
                // 4 is already the default, so no event fires; Setup still sends it to the board.
                Board.Find<NumericUpDown>(form, "numericPatternLen2").Value = 4;
                Board.Find<Button>(form, "buttonSetup").PerformClick();
                // The channel is chosen first because its handler overwrites delay, duty and grid
                // from the stored entry.
                Board.Find<NumericUpDown>(form, "numericChannel").Value = 3;
                Board.Find<NumericUpDown>(form, "numericDelay").Value = 0x1234;
                Board.Find<NumericUpDown>(form, "numericDutyType").Value = 5;
                Board.Find<NumericUpDown>(form, "numericDutyDelay").Value = 2;
                // Top, bottom and middle rows give '3', '1' and '2' in cells 0 to 2; cell 3 keeps
                // its starting '3', and the data runs on past the 4 shown cells.
                Board.ClickCell(grid, 0, 0);
                Board.ClickCell(grid, 1, 2);
                Board.ClickCell(grid, 2, 1);
                // Worked: 0x1234 + (5 << 20) + (2 << 17) = 0x1234 + 0x500000 + 0x40000 = 0x541234;
                // pattern 0x9 sets bits 0 and 3 for the '3' cells, 0x2 sets bit 1 for the '1'
                // cell, and the '2' in cell 2 sets neither.
                Assert.StartsWith("3123" + "1313", grid.GirdData);

                // '3' fills part 0 and '1' part 1, within the 4 cells of the second pattern length;
                // the register holds delay + (duty type << 20) + (duty delay << 17).
                Assert.Equal(new[] { "SetBFDlyProfileReg(0, 3, 0x541234)", "SetBFPulsePattern(0, 3, 0, 0x9)",
                        "SetBFPulsePattern(0, 3, 1, 0x2)", "GetErrorCode() = 0" },
                    Board.Calls(Board.Find<Button>(form, "buttonSetChannel").PerformClick));
            }
        }

        [Fact]
        public void SetsAllChannelsAndStoresThemInEach()
        {
            using (Form1 form = Board.Open(true))
            {
                NumericUpDown delay = Board.Find<NumericUpDown>(form, "numericDelay");
                delay.Value = 100;
                Board.Find<NumericUpDown>(form, "numericDutyType").Value = 1;
                Board.Find<NumericUpDown>(form, "numericDutyDelay").Value = 3;
                // Eight delay registers come first, one per channel: 100 + (1 << 20) + (3 << 17) =
                // 0x64 + 0x100000 + 0x60000 = 0x160064.
                string[] calls = Board.Calls(Board.Find<Button>(form, "buttonSetAll").PerformClick);
                for (int ch = 0; ch < 8; ch++)
                    Assert.Equal("SetBFDlyProfileReg(0, " + ch + ", 0x160064)", calls[ch]);
                // The untouched grid starts 1313, so part 0 ('3' in cells 1 and 3) is 0xa and part
                // 1 ('1' in cells 0 and 2) is 0x5.
                Assert.Equal("SetAllBFPulsePattern(0, 0, 0xa)", calls[8]);
                Assert.Equal("SetAllBFPulsePattern(0, 1, 0x5)", calls[9]);

                // The delay is edited but not stored; moving to channel 6 shows the 100 that Set
                // all put there.
                delay.Value = 0;
                Board.Find<NumericUpDown>(form, "numericChannel").Value = 6;
                Assert.Equal(100, delay.Value);
            }
        }

        [Fact]
        public void SwitchesAndSetsTheTrWord()
        {
            using (Form1 form = Board.Open(true))
            {
                CheckBox reset = Board.Find<CheckBox>(form, "checkBoxReset");
                // Only membership is checked, not order; clearing Reset at the end logs a second
                // ResetBFController with 0.
                string[] calls = Board.Calls(() =>
                {
                    Board.Find<CheckBox>(form, "checkBoxFire").Checked = true;
                    reset.Checked = true;
                    Board.Find<CheckBox>(form, "checkBoxTR").Checked = true;
                    Board.Find<CheckBox>(form, "checkBoxPulser").Checked = true;
                    Board.Find<CheckBox>(form, "checkBoxMaxCurrent").Checked = true;
                    reset.Checked = false;
                });
                foreach (string call in new[] { "SwitchBFOutput(1, 0, 0, 0)", "ResetBFController(1)", "ConfigureAllTRSOutput(1)",
                        "ConfigureAllPSROutput(1)", "SetPSRMaxCurrentMode(1)", "ResetBFController(0)" })
                    Assert.Contains(call, calls);

                CheckedListBox tr = Board.Find<CheckedListBox>(form, "checkedListBoxTR");
                // CH0, CH2 and CH7 make the logged word 0x0085.
                tr.SetItemChecked(0, true);
                tr.SetItemChecked(2, true);
                tr.SetItemChecked(7, true);
                Assert.Contains("ConfigureTRSOutput(1: 0x0085)",
                    Board.Calls(Board.Find<Button>(form, "buttonSetTR").PerformClick));
            }
        }

        [Fact]
        public void LoadsASavedProfileIntoANewWindow()
        {
            // The profile is saved from one window and loaded into a fresh one, so every value
            // checked afterward must come from the file.
            string file = Path.GetTempFileName();
            string pattern;
            using (Form1 form = Board.Open(true))
            {
                Board.Find<CheckBox>(form, "checkBoxCW").Checked = true;
                Board.Find<NumericUpDown>(form, "numericFreq").Value = 20.25m;
                Board.Find<NumericUpDown>(form, "numericPatternLen2").Value = 6;
                Board.Find<Button>(form, "buttonSetup").PerformClick();
                // Checking Fire here means that loading into a window with Fire off changes the
                // box, which logs SwitchBFOutput.
                Board.Find<CheckBox>(form, "checkBoxFire").Checked = true;
                Board.Find<NumericUpDown>(form, "numericChannel").Value = 2;
                Board.Find<NumericUpDown>(form, "numericDelay").Value = 77;
                GirdDisp grid = Board.Find<GirdDisp>(form, "girdDisp1");
                // With 6 cells shown, a middle-row click on cell 5 sets it to '2'; the data is
                // read before Set channel stores it.
                Board.ClickCell(grid, 5, 1);
                pattern = grid.GirdData;
                Board.Find<Button>(form, "buttonSetChannel").PerformClick();
                form.SaveProfile(file);
            }

            using (Form1 form = Board.Open(true))
            {
                Assert.Contains("SwitchBFOutput(1, 0, 0, 0)", Board.Calls(() => form.LoadProfile(file)));
                Assert.True(Board.Find<CheckBox>(form, "checkBoxCW").Checked);
                // 20.25 is exact as a float, so it comes back unchanged through PllFreq.
                Assert.Equal(20.25m, Board.Find<NumericUpDown>(form, "numericFreq").Value);
                Assert.Equal(6, Board.Find<GirdDisp>(form, "girdDisp1").GirdNumber);

                // LoadProfile showed channel 0, the new window's selection, so the test moves to
                // channel 2 to see the saved entry.
                Board.Find<NumericUpDown>(form, "numericChannel").Value = 2;
                Assert.Equal(77, Board.Find<NumericUpDown>(form, "numericDelay").Value);
                Assert.Equal(pattern, Board.Find<GirdDisp>(form, "girdDisp1").GirdData);
            }
        }
    }

    public class GirdDispRules
    {
        [Fact]
        public void ClicksSetTheLevelOfTheRowInTheCell()
        {
            using (Form host = new Form())
            {
                // A bare host form shows the grid alone, at the size Form1 gives it.
                GirdDisp grid = new GirdDisp();
                grid.Size = new System.Drawing.Size(560, 145);
                host.Controls.Add(grid);
                host.Show();
                grid.GirdNumber = 4;
                string before = grid.GirdData;

                // Moving and leaving change no data, and clicks at x = 3 and x = Width − 5 land in
                // the side margins, outside every cell.
                Board.Mouse(grid, "OnMouseMove", 100, 20);
                Board.Mouse(grid, "OnMouseLeave", 0, 0);
                Board.Mouse(grid, "OnMouseClick", 3, 20);
                Board.Mouse(grid, "OnMouseClick", grid.Width - 5, 20);
                Assert.Equal(before, grid.GirdData);

                // Row 0 gives '3', row 1 '2' and row 2 '1'; the data starts 1313, so after the
                // three clicks cell 1 is '1'.
                Board.ClickCell(grid, 1, 0);
                Assert.Equal('3', grid.GirdData[1]);
                Board.ClickCell(grid, 1, 1);
                Assert.Equal('2', grid.GirdData[1]);
                Board.ClickCell(grid, 1, 2);
                Assert.Equal("1113", grid.GirdData.Substring(0, 4));

                // More cells than data: a click past the data changes nothing.
                grid.GirdData = "1313";
                grid.GirdNumber = 8;
                // At width 560 with 8 cells, cell 6 is centred at x = 8 + 13 × 544 / 16 = 450.
                Board.ClickCell(grid, 6, 0);
                Assert.Equal("1313", grid.GirdData);
            }
        }
    }
}

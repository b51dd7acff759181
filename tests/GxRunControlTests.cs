/*
 * Drives the GD run-control tab of the main window through its own handlers against the in-process
 * pump simulator, then checks both the window's controls and the simulator's registers. Each test
 * builds a fresh harness through EnterRunControl, which opens the port, writes register 9, lets
 * the test seed registers, and only then selects the tab so that the reads made on entry see the
 * seeded values. Writes go through the program's own retrying exchange, while Reg reads the
 * simulator directly, so assertions show what actually reached the pump. The shared collection
 * keeps the tests one at a time on the one port.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using R = TorsaZa.Properties.Resources;

namespace TorsaZa.Tests
{
    /// <summary>The GD run-control tab's jobs, from the window, on the pump simulator (recipes in gd650.txt).</summary>
    [Collection("Pump simulator")]
    public class GxRunControlTests
    {
        /// <summary>
        /// Register addresses in the simulator. The start/pause/resume test shows the codes:
        /// RunControl 1 starts, 2 pauses and 3 resumes, with RunState reading back 2 while running,
        /// 6 while paused and 0 once stopped.
        /// </summary>
        private const int RunControl = 96, Direction = 97, RunMode = 98, Recipe = 99, StartStop = 1, FullSpeed = 6;
        private const int RunError = 0x100, RunState = 0x101, RunDirection = 0x102;
        /// <summary>
        /// One simulator for the whole collection, so register values a test changes stay in it
        /// after that test ends.
        /// </summary>
        private readonly PumpSimulatorFixture pump;

        /// <summary>
        /// xunit hands in the collection's single fixture instance.
        /// </summary>
        public GxRunControlTests(PumpSimulatorFixture pump)
        {
            this.pump = pump;
        }

        /// <summary>
        /// Opens the port on the pump as it leaves the factory, lets setUp change it as the pump's
        /// own panel would, and selects the run-control tab.
        /// </summary>
        private static FormHarness EnterRunControl(Action<FormHarness> setUp = null)
        {
            // The harness constructor clears the GxSeries singleton, so the model and its texts
            // are read anew in this start.
            var ui = new FormHarness();
            DeviceTests.OpenPumpPort(ui);
            // Register 9 is written before setUp, so setUp's own writes are not overwritten by it.
            Write(ui, 9, 1);
            setUp?.Invoke(ui);
            // Selecting the tab comes last because entering it triggers the reads of run info and
            // model, which must see setUp's values.
            ui.Field<TabControl>("tabFunctions").SelectedTab = ui.Field<TabPage>("tabGxRunControl");
            // Leaves time for the serial exchanges started by the tab change to finish.
            FormHarness.Pump(300);
            return ui;
        }

        /// <summary>Writes one register of the pump with the program's own exchange.</summary>
        private static void Write(FormHarness ui, int register, int value) =>
            Assert.True((bool)ui.Call("serialPortCommunicateWithRetry", GxSeries.instance().writeModbusSingleRegisterCommand(1, register, value), true, 3));

        /// <summary>
        /// Bypasses the program entirely, so a match proves the value arrived in the pump.
        /// </summary>
        private int Reg(int register) => pump.Simulator.ReadRegister(register);

        /// <summary>A recipe name in the pump: 6 registers, the first character of each pair in the low byte.</summary>
        private string Name(int register) => Encoding.ASCII.GetString(Enumerable.Range(register, 6)
            .SelectMany(r => new[] { (byte)Reg(r), (byte)(Reg(r) >> 8) }).ToArray()).TrimEnd('\0');

        /// <summary>
        /// Any control field of the form, found by name through the harness's reflection.
        /// </summary>
        private static string Text(FormHarness ui, string control) => ui.Field<Control>(control).Text;

        /// <summary>
        /// Setting Value raises ValueChanged, so a handler bound to it runs just as if typed; the
        /// recipe number test depends on this.
        /// </summary>
        private static void Set(FormHarness ui, string upDown, decimal value) => ui.Field<NumericUpDown>(upDown).Value = value;

        private static void SelectQuantitativeTab(FormHarness ui)
        {
            // Index 1 is the quantitative tab; selecting it makes the form write run mode 5, as
            // the tests assert.
            ui.Field<TabControl>("tabControlGxSeriesRunMode").SelectedIndex = 1;
            FormHarness.Pump(300);
        }

        private static void StartRun(FormHarness ui)
        {
            // The same handler starts, pauses or resumes, depending on the current run state.
            ui.Call("btnGxRunStart_Click");
            // Long enough for the command and at least one run-info refresh.
            FormHarness.Pump(700);
        }

        [Fact]
        public void EnteringTheTabReadsTheRunInfoAndModelAndStopsARunningPump()
        {
            // A GD400-1B that is running ("40" in the second model register).
            using (var ui = EnterRunControl(u => { Write(u, 0x121, 0x3430); Write(u, RunControl, 1); }))
            {
                // The finally writes register 9 again even when an assertion fails, so the running
                // GD400 seeded here is followed by the same write EnterRunControl begins with.
                try
                {
                    Assert.Equal("GD400-1B", Text(ui, "textModelNumRead"));
                    // The maximum speed follows the model that was read: 400 for the GD400 seeded
                    // above.
                    Assert.Equal(400, ui.Field<double>("maxRunSpeedValue"));
                    // Entering the tab stopped the pump the seed left running: both the start/stop
                    // flag and the read-back state are 0.
                    Assert.Equal(0, Reg(StartStop));
                    Assert.Equal(0, Reg(RunState));
                    Assert.Contains(R.StopRun, Text(ui, "txtRunLog"));
                    Assert.Equal(R.Stop, Text(ui, "btnGxRunState"));
                    Assert.Equal(R.DirectionClockwise, Text(ui, "btnGxRunDirection"));
                    // 100 rpm is the speed of the recipe stored in the pump.
                    Assert.Equal("100 rpm", Text(ui, "btnGxRunSpeed"));
                    Assert.Equal(R.Start, Text(ui, "btnGxRunStart"));
                }
                finally
                {
                    Write(ui, 9, 1);
                }
            }
        }

        [Fact]
        public void RunModeAndControlTypeShowTheRecipeStoredInThePump()
        {
            using (var ui = EnterRunControl())
            {
                // The tab opens in speed control, run mode 1; flow-rate control writes 2 and the
                // quantitative tab 5, each then showing that mode's recipe from gd650.txt.
                Assert.Equal(1, Reg(RunMode));
                Assert.Equal(100m, ui.Field<NumericUpDown>("numContModeRunSpeedValue").Value);
                Assert.Equal("rpm", Text(ui, "comboBoxContModeRunSpeedUnit"));
                Assert.Equal(5m, ui.Field<NumericUpDown>("numContModeAntidripAngleValue").Value);

                ui.Call("btnContModeFlowRateCtrl_Click");
                Assert.Equal(2, Reg(RunMode));
                Assert.Equal("YZ1515x", Text(ui, "comboBoxContModePumpHead"));
                Assert.Equal(1, ui.Field<ComboBox>("comboBoxContModeTubing").SelectedIndex);
                Assert.Equal(100m, ui.Field<NumericUpDown>("numContModeFlowRateValue").Value);
                Assert.Equal("mL/min", Text(ui, "comboBoxContModeFlowRateUnit"));
                // The antidrip angle is per mode: 5 under speed control, 10 under flow-rate
                // control.
                Assert.Equal(10m, ui.Field<NumericUpDown>("numContModeAntidripAngleValue").Value);

                SelectQuantitativeTab(ui);
                Assert.Equal(5, Reg(RunMode));
                // One comparison over all sixteen fields, each value followed by its unit, so a
                // mismatch shows the whole recipe at once.
                Assert.Equal(new object[] { 1m, "Recipe01", "Water", "YZ1515x", 1, 5m, "mL", 1m, 30m, "Sec", 10m, "Sec", 3m, 1m, "Sec", 5m },
                    new object[] { ui.Field<NumericUpDown>("numQuantModeSchemeNum").Value, Text(ui, "textQuantModeRecipeName"),
                        Text(ui, "textQuantModeFluidName"), Text(ui, "comboBoxQuantModePumpHead"),
                        ui.Field<ComboBox>("comboBoxQuantModeTubing").SelectedIndex,
                        ui.Field<NumericUpDown>("numQuantModeTargetVolumeValue").Value, Text(ui, "comboBoxQuantModeTargetVolumeUnit"),
                        ui.Field<NumericUpDown>("numQuantModeFluidDensityValue").Value,
                        ui.Field<NumericUpDown>("numQuantModeRunTimeValue").Value, Text(ui, "comboBoxQuantModeRunTimeUnit"),
                        ui.Field<NumericUpDown>("numQuantModeIntervalTimeValue").Value, Text(ui, "comboBoxQuantModeIntervalTimeUnit"),
                        ui.Field<NumericUpDown>("numQuantModeRunCycles").Value,
                        ui.Field<NumericUpDown>("numQuantModeAntidripPreDelayValue").Value, Text(ui, "comboBoxQuantModeAntidripPreDelayUnit"),
                        ui.Field<NumericUpDown>("numQuantModeAntidripAngleValue").Value });
            }
        }

        [Fact]
        public void DownloadWritesTheEnteredRecipeAndRefusesAFlowRateOverTheTubingLimit()
        {
            using (var ui = EnterRunControl())
            {
                // Counter-clockwise is written to the Direction register as 2.
                ui.Call("btnContModeRunDirCCW_Click");
                Set(ui, "numContModeRunSpeedValue", 320.5m);
                Set(ui, "numContModeAntidripAngleValue", 12);
                // Registers 97 to 101 take direction 2, mode 1, the speed value and its unit code,
                // and the angle 12.
                ui.Call("btnGxDownloadRunParam_Click");
                // Speed 3205 x 0.1 rpm (unit 0x63).
                Assert.Equal(new[] { 2, 1, 3205, 0x63, 12 }, Enumerable.Range(Direction, 5).Select(Reg));

                SelectQuantitativeTab(ui);
                ui.Field<TextBox>("textQuantModeRecipeName").Text = "Dose5";
                Set(ui, "numQuantModeTargetVolumeValue", 2.5m);
                Set(ui, "numQuantModeRunTimeValue", 1);
                ui.Field<ComboBox>("comboBoxQuantModeRunTimeUnit").SelectedIndex = 2;
                Set(ui, "numQuantModeRunCycles", 4);
                ui.Call("btnGxDownloadRunParam_Click");
                // Flow rate 2500 uL/min from 2500 uL in 1 min; cycles in 115, recipe name from 125.
                Assert.Equal(new[] { 5, 1, 1, 2, 2500, 0x64, 2500, 0x64 }, Enumerable.Range(RunMode, 8).Select(Reg));
                // The run time goes out as the whole value 1 with its own unit code, since whole
                // values up to 9999 are sent unchanged.
                Assert.Equal(new[] { 1, 0x66 }, Enumerable.Range(108, 2).Select(Reg));
                Assert.Equal(4, Reg(115));
                Assert.Equal("Dose5", Name(125));
                // No refusal for any of these values.
                Assert.Empty(ui.Messages);

                // Index 0 is set directly, without the helper's pump, before switching to
                // flow-rate control.
                ui.Field<TabControl>("tabControlGxSeriesRunMode").SelectedIndex = 0;
                ui.Call("btnContModeFlowRateCtrl_Click");
                // 500 mL/min is over the limit of YZ1515x with tubing index 1; the refusal ends
                // with the allowed range, whose top is 162.5 mL/min.
                Set(ui, "numContModeFlowRateValue", 500);
                ui.Call("btnGxDownloadRunParam_Click");
                string refusal = Assert.Single(ui.Messages);
                Assert.StartsWith(R.FlowRateOverLimit, refusal);
                Assert.EndsWith("- 162.5 mL/min", refusal);
                // Register 101 still holds 100, the flow rate shown on entering flow-rate control,
                // so the refused value was never written.
                Assert.Equal(100, Reg(101));

                // FG15-13 with 18# tubing carries 533.333 mL/min per 100 rpm, so 1000 mL/min is within its limit.
                ui.Field<ComboBox>("comboBoxContModePumpHead").SelectedIndex = 7;
                ui.Field<ComboBox>("comboBoxContModeTubing").SelectedIndex = 6;
                Set(ui, "numContModeFlowRateValue", 1000);
                ui.Call("btnGxDownloadRunParam_Click");
                // Still only the earlier refusal: this download raised nothing.
                Assert.Single(ui.Messages);
                // Selected indices 7 and 6 go out one higher, as 8 and 7, and 1000 mL/min, being
                // whole, goes out unchanged with the mL/min code 0x67.
                Assert.Equal(new[] { 8, 7, 1000, 0x67 }, Enumerable.Range(99, 4).Select(Reg));
            }
        }

        [Fact]
        public void ChangingTheRecipeNumberSelectsThatRecipeInThePumpAndShowsIt()
        {
            using (var ui = EnterRunControl())
            {
                SelectQuantitativeTab(ui);
                // The recipe number's ValueChanged handler writes it to the pump's Recipe register
                // and reads that recipe back into the fields.
                Set(ui, "numQuantModeSchemeNum", 2);
                FormHarness.Pump(100);
                Assert.Equal(new[] { 5, 2 }, new[] { Reg(RunMode), Reg(Recipe) });
                Assert.Equal("Recipe02", Text(ui, "textQuantModeRecipeName"));
                Assert.Equal("Buffer", Text(ui, "textQuantModeFluidName"));
                Assert.Equal(500m, ui.Field<NumericUpDown>("numQuantModeTargetVolumeValue").Value);
                Assert.Equal("uL", Text(ui, "comboBoxQuantModeTargetVolumeUnit"));
                Assert.Equal(1.2m, ui.Field<NumericUpDown>("numQuantModeFluidDensityValue").Value);
                Assert.Equal(10m, ui.Field<NumericUpDown>("numQuantModeRunCycles").Value);

                // Switching back proves the fields follow the number and do not merely keep recipe
                // 2.
                Set(ui, "numQuantModeSchemeNum", 1);
                FormHarness.Pump(100);
                Assert.Equal(1, Reg(Recipe));
                Assert.Equal("Recipe01", Text(ui, "textQuantModeRecipeName"));
            }
        }

        [Fact]
        public void StartPauseResumeAndStopAreFollowedByThePumpAndTheRunInfo()
        {
            using (var ui = EnterRunControl())
            {
                // First press starts: RunControl 1, and the pump reports running.
                StartRun(ui);
                Assert.Equal(new[] { 1, 2 }, new[] { Reg(RunControl), Reg(RunState) });
                Assert.Equal(new[] { R.Running, R.Pause }, new[] { Text(ui, "btnGxRunState"), Text(ui, "btnGxRunStart") });
                // Run parameters cannot be set while a run is in progress.
                Assert.False(ui.Field<Button>("btnGxSetRunParam").Enabled);

                // Second press pauses: RunControl 2, state 6.
                StartRun(ui);
                Assert.Equal(new[] { 2, 6 }, new[] { Reg(RunControl), Reg(RunState) });
                Assert.Equal(new[] { R.RunPausing, R.Resume }, new[] { Text(ui, "btnGxRunState"), Text(ui, "btnGxRunStart") });

                // Third press resumes: RunControl 3, state back to 2.
                StartRun(ui);
                Assert.Equal(new[] { 3, 2 }, new[] { Reg(RunControl), Reg(RunState) });
                Assert.Equal(new[] { R.Running, R.Pause }, new[] { Text(ui, "btnGxRunState"), Text(ui, "btnGxRunStart") });

                // Stop is checked through the start/stop flag rather than RunControl.
                ui.Call("btnGxRunStop_Click");
                FormHarness.Pump(700);
                Assert.Equal(new[] { 0, 0 }, new[] { Reg(StartStop), Reg(RunState) });
                Assert.Equal(new[] { R.Stop, R.Start }, new[] { Text(ui, "btnGxRunState"), Text(ui, "btnGxRunStart") });
                Assert.True(ui.Field<Button>("btnGxSetRunParam").Enabled);
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void DirectionTurnsCounterClockwiseAndBackWhileRunning()
        {
            using (var ui = EnterRunControl())
            {
                StartRun(ui);
                // The direction buttons are disabled during a run (setGxNormalRunWidgetsEnable):
                // their handlers are called by name.
                ui.Call("btnGxDirectionCCW_Click");
                // Direction is the register written, RunDirection the pump's read-back; both read
                // 2 for counter-clockwise.
                Assert.Equal(new[] { 2, 2 }, new[] { Reg(Direction), Reg(RunDirection) });
                Assert.Equal(R.DirectionCounterClockwise, Text(ui, "btnGxRunDirection"));

                ui.Call("btnGxDirectionCW_Click");
                Assert.Equal(new[] { 1, 1 }, new[] { Reg(Direction), Reg(RunDirection) });
                Assert.Equal(R.DirectionClockwise, Text(ui, "btnGxRunDirection"));
                // Changing direction leaves the run going.
                Assert.Equal(2, Reg(RunState));
            }
        }

        [Fact]
        public void OnTheFlySpeedAndFlowRateReachTheRunningPump()
        {
            using (var ui = EnterRunControl())
            {
                StartRun(ui);
                Set(ui, "numOnTheFlyRunSpeedValue", 250);
                ui.Call("btnOnTheFlySpeedSet_Click");
                FormHarness.Pump(700);
                // 250 is whole, so it goes out unchanged with code 0x64, unlike 320.5, which went
                // out as 3205 with code 0x63.
                Assert.Equal(new[] { 250, 0x64 }, new[] { Reg(99), Reg(100) });
                Assert.Equal("250 rpm", Text(ui, "btnGxRunSpeed"));

                // The run is stopped before switching to flow-rate control; the next start is then
                // a flow-rate run.
                ui.Call("btnGxRunStop_Click");
                FormHarness.Pump(700);
                ui.Call("btnContModeFlowRateCtrl_Click");
                StartRun(ui);
                Set(ui, "numOnTheFlyFlowRateValue", 12.5m);
                ui.Call("btnOnTheFlyFlowRateSet_Click");
                FormHarness.Pump(700);
                // 12.5 is not whole, so it goes out as the four digits 1250 in a smaller unit,
                // code 0x65.
                Assert.Equal(new[] { 1250, 0x65 }, new[] { Reg(101), Reg(102) });
                Assert.Equal("12.5 mL/min", Text(ui, "btnGxFlowRateRead"));
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void FullSpeedRunIsSetAndCancelled()
        {
            using (var ui = EnterRunControl())
            {
                // Full speed sets register 6 and the pump runs; the start button is disabled until
                // it is cancelled.
                ui.Call("btnGxSetFullSpeedRun_Click");
                Assert.Equal(new[] { 1, 2 }, new[] { Reg(FullSpeed), Reg(RunState) });
                Assert.Equal(R.Running, Text(ui, "btnGxRunState"));
                Assert.False(ui.Field<Button>("btnGxRunStart").Enabled);

                // Cancelling clears both the flag and the run state and gives the start button
                // back.
                ui.Call("btnGxCancelFullSpeedRun_Click");
                Assert.Equal(new[] { 0, 0 }, new[] { Reg(FullSpeed), Reg(RunState) });
                Assert.Equal(R.Stop, Text(ui, "btnGxRunState"));
                Assert.True(ui.Field<Button>("btnGxRunStart").Enabled);
            }
        }

        [Fact]
        public void RunInfoIsReadAndRefreshedWhileRunningAndErrorsAreDetailed()
        {
            using (var ui = EnterRunControl())
            {
                SelectQuantitativeTab(ui);
                ui.Call("btnGxReadRunInfo_Click");
                // The five run-info values come from the pump's data in gd650.txt.
                Assert.Equal(new[] { "10 mL/min", "01:35:00", "2.375 L", "12", "48" }, new[] { "btnGxFlowRateRead",
                    "btnGxAccumRunTime", "btnGxAccumVolume", "btnGxRunCount", "btnGxAccumRunCounts" }.Select(c => Text(ui, c)));
                // With no error reported, the error button stays disabled.
                Assert.False(ui.Field<Button>("btnGxRunError").Enabled);

                StartRun(ui);
                // Speed below and above its limits while running: the next refresh shows both.
                Write(ui, RunError, 0x30);
                FormHarness.Pump(700);
                string errors = R.SpeedOverLowerLimit + "\r\n" + R.SpeedOverUpperLimit;
                // Each error is shown on its own line, joined by CRLF, in the order lower limit
                // then upper limit.
                Assert.Equal(errors, Text(ui, "btnGxRunError"));
                ui.Call("btnGxRunError_Click");
                // Clicking the error button shows that same text as a message.
                Assert.Equal(errors, Assert.Single(ui.Messages));

                // The pump ends its run: the refresh stops and the run widgets come back.
                Write(ui, RunState, 0);
                FormHarness.Pump(700);
                Assert.Equal(R.Stop, Text(ui, "btnGxRunState"));
                // The periodic refresh timer is stopped once the pump reports it has stopped.
                Assert.False(ui.Field<Timer>("timerRunPeriodTask").Enabled);
                Assert.True(ui.Field<Button>("btnGxReadRunInfo").Enabled);
            }
        }

        [Fact]
        public void ScheduledStartAndStopRunThePumpOnceAtTheirTimes()
        {
            using (var ui = EnterRunControl())
            {
                DateTimePicker start = ui.Field<DateTimePicker>("dateTimeGxSeriesScheduleStartTime");
                DateTimePicker stop = ui.Field<DateTimePicker>("dateTimeGxSeriesScheduleStopTime");
                // A start time one minute in the past is refused, so starting then finds no task:
                // two messages, no schedule info.
                start.Value = DateTime.Now.AddMinutes(-1);
                ui.Call("btnGxSeriesSetScheduleStartTime_Click");
                ui.Call("btnGxStartScheduleRun_Click");
                Assert.Equal(new[] { R.DateTimeSetAheadOfCurrentDateTime, R.NoScheduleTaskDefined }, ui.Messages);
                Assert.Equal("", Text(ui, "textGxScheduleRunInfo"));

                // Set and cancelled: nothing runs.
                start.Value = DateTime.Now.AddSeconds(1);
                ui.Call("btnGxSeriesSetScheduleStartTime_Click");
                ui.Call("btnGxStartScheduleRun_Click");
                // Cancelling a scheduled start before its time clears the info and nothing runs.
                ui.Call("btnGxCancelScheduleRun_Click");
                Assert.Equal("", Text(ui, "textGxScheduleRunInfo"));

                start.Value = DateTime.Now.AddSeconds(1.5);
                stop.Value = DateTime.Now.AddSeconds(3);
                ui.Call("btnGxSeriesSetScheduleStartTime_Click");
                ui.Call("btnGxSeriesSetScheduleStopTime_Click");
                // Clearing the stop time removes it from the info; it is set again before the
                // schedule starts.
                ui.Call("btnGxSeriesClearScheduleStopTime_Click");
                Assert.DoesNotContain(R.StopDateTime, Text(ui, "textGxScheduleRunInfo"));
                ui.Call("btnGxSeriesSetScheduleStopTime_Click");
                ui.Call("btnGxStartScheduleRun_Click");
                Assert.StartsWith(R.ScheduledRunInProgress, Text(ui, "textGxScheduleRunInfo"));
                Assert.Contains(R.StopDateTime + ": " + stop.Value.ToString("yyyy-MM-dd HH:mm:ss"), Text(ui, "textGxScheduleRunInfo"));
                // Only the two earlier messages: a valid schedule starts silently.
                Assert.Equal(2, ui.Messages.Count);
                // Before its start time the pump has not been started.
                Assert.Equal(0, Reg(RunState));

                // The start was set 1.5 s ahead, and about 2.4 s have passed after the calls and
                // this pump, so the pump is running but before its 3 s stop.
                FormHarness.Pump(2200);
                Assert.Equal(new[] { 1, 2 }, new[] { Reg(StartStop), Reg(RunState) });
                Assert.Equal(R.Running, Text(ui, "btnGxRunState"));
                // About 3.9 s in total, past the stop time.
                FormHarness.Pump(1500);
                Assert.Equal(new[] { 0, 0 }, new[] { Reg(StartStop), Reg(RunState) });
                Assert.Equal(R.Stop, Text(ui, "btnGxRunState"));
                Assert.Equal("", Text(ui, "textGxScheduleRunInfo"));
                // Exactly one start event and one stop event in the log: each scheduled time fired
                // once.
                string[] log = ui.Field<TextBoxBase>("txtRunLog").Lines;
                Assert.Single(log, l => l.Contains(R.ScheduledRunStartEvent));
                Assert.Single(log, l => l.Contains(R.ScheduledRunStopEvent));
            }
        }
    }
}

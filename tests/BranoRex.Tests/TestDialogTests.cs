/*
 * Builds each test dialog by reflection, as the test-program window does, shows it modally through
 * Run, and drives its controls from a timer with Fill, Set and Click. The constructor gives every
 * test six left windings, H1-L1 to H6-L6, for Fill to pick terminals from. The round-trip test
 * takes the saved FileOutput and parses it with the TestProgramService extract method of its tab.
 * It then feeds the parsed test to TestTakenOutput.GT<group>, which must write the very same line.
 * Run returns the message-box texts, so a test can count refusals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BranoRex.UserControl;
using Model.Enums;
using Model.TestProgram;
using Model.TestType.Interface;
using SchematicDefinition;
using Service;
using Service.Helper;
using Service.TestOuput;
using Service.TestType;
using Xunit;

namespace BranoRex.Tests
{
    /// <summary>
    /// The test dialogs opened as the test-program window opens them (the default test of the
    /// code, the dialog of its group), filled through their controls and saved: the program line
    /// of the entry they give is read back by TestProgramService into a test that writes the same
    /// line.
    /// </summary>
    [Collection("GlobalVariableService")]
    public class TestDialogTests
    {
        /// <summary>
        /// xunit builds a new instance for each test, so every test starts from a reset schematic
        /// with the same six windings. L6 also serves as the common terminal that Fill sets.
        /// </summary>
        public TestDialogTests()
        {
            GlobalVariableService.Initialize();
            for (int i = 1; i <= 6; i++)
            {
                GlobalVariableService.Schematic.AddWinding(CoreSide.Left, "H" + i, "L" + i);
            }
        }

        [Theory]
        [InlineData("LS", "GeneralTests")]
        [InlineData("IR", "AuditTests")]
        [InlineData("R", "DiagnosticTests")]
        [InlineData("SURG", "GeneralTests")]
        [InlineData("CTY", "AuditTests")]
        [InlineData("R2", "DiagnosticTests")]
        [InlineData("L2", "GeneralTests")]
        [InlineData("LL", "AuditTests")]
        [InlineData("C", "DiagnosticTests")]
        [InlineData("C2", "GeneralTests")]
        [InlineData("TR", "AuditTests")]
        [InlineData("TRL", "DiagnosticTests")]
        [InlineData("VOC", "GeneralTests")]
        [InlineData("PHAS", "AuditTests")]
        [InlineData("ILOS", "DiagnosticTests")]
        [InlineData("RLOS", "GeneralTests")]
        [InlineData("LBAL", "AuditTests")]
        [InlineData("GBAL", "DiagnosticTests")]
        [InlineData("RESP", "GeneralTests")]
        [InlineData("MAGI", "AuditTests")]
        [InlineData("STRW", "DiagnosticTests")]
        [InlineData("HPDC", "GeneralTests")]
        [InlineData("Z", "AuditTests")]
        [InlineData("WATT", "DiagnosticTests")]
        [InlineData("OUT", "GeneralTests")]
        [InlineData("WAIT", "AuditTests")]
        [InlineData("CTP", "DiagnosticTests")]
        public void SavedTestIsReadBackFromItsLine(string code, string tab)
        {
            var testType = (EnumTestType)Enum.Parse(typeof(EnumTestType), code);
            // First throws if the code has no grouping, and the group number picks both the dialog
            // and the GT method used below.
            int group = (int)TestTypesGrouping.TestTypesGroupings.First(g => g.EnmTestType == (int)testType).GroupType;
            FormTest dialog = Open(testType, tab);

            List<string> messages = Run(dialog, form =>
            {
                Fill(form);
                Click(form, "btnSave");
            });

            Assert.Empty(messages);
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            // The three taken properties have different types, so the tab string picks one and
            // dynamic reads EnmTestType and FileOutput from whichever it is.
            dynamic taken = tab == "GeneralTests" ? (object)dialog.TestTakenGeneral : tab == "AuditTests" ? (object)dialog.TestTakenAudit : dialog.TestTakenDiagnostic;
            Assert.Equal(testType, (EnumTestType)taken.EnmTestType);
            Assert.StartsWith(code + ", ", (string)taken.FileOutput);
            dynamic read = tab == "GeneralTests" ? (object)TestProgramService.ExtractTest(taken.FileOutput)
                : tab == "AuditTests" ? (object)TestProgramService.ExtractTestAudit(taken.FileOutput) : TestProgramService.ExtractTestDiagnostic(taken.FileOutput);
            // The static writer is found by name. A code in group 5 would call
            // TestTakenOutput.GT5(testType, read.Test).
            dynamic again = typeof(TestTakenOutput).GetMethod("GT" + group).Invoke(null, new object[] { testType, read.Test });
            Assert.Equal((string)taken.FileOutput, (string)again.FileOutput);
            // The UI text opens with the label and then the code in brackets, as in "Label (R)".
            Assert.StartsWith($"{read.Test.TestLabel} ({code})", (string)taken.UIOutput);
            // Groups 6, 27 and 28 are exempt from the terminal check; 27 and 28 are the groups
            // shown by frmOut and frmWait.
            if (group != 6 && group != 27 && group != 28)
            {
                Assert.Contains(", H1", (string)taken.FileOutput);
            }
        }

        /// <summary>
        /// TRIM has nothing to fill: its line is its code alone.
        /// </summary>
        [Fact]
        public void TrimIsSavedForTheListOfAnyTab()
        {
            // TRIM has its own form, built without a tab argument, and is given the default TRIM
            // test.
            var dialog = (FormTest)Activator.CreateInstance(typeof(TestType.frmTrim), EnumTestType.TRIM, new TestInstance().TRIM());

            Run(dialog, form => Click(form, "btnSave"));

            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal("TRIM", dialog.TestTakenGeneral.FileOutput);
            // The same bare line is taken for the general and the diagnostic lists.
            Assert.Equal("TRIM", dialog.TestTakenDiagnostic.FileOutput);
        }

        /// <summary>
        /// An empty terminal is refused with a message and the dialog stays open, as is a high
        /// terminal equal to the low one.
        /// </summary>
        [Theory]
        [InlineData("", "L1")]
        [InlineData("H1", "H1")]
        public void RefusedTerminalsKeepTheDialogOpen(string high, string low)
        {
            // R is used here as a dialog with a terminal pair; the default fill is made first and
            // then overridden.
            FormTest dialog = Open(EnumTestType.R, "GeneralTests");
            bool open = false;

            List<string> messages = Run(dialog, form =>
            {
                Fill(form);
                Set(form, "cboHigh", high);
                Set(form, "cboLow", low);
                Click(form, "btnSave");
                // Click returns once any message box it raised has been closed by Run's watch
                // timer. Visibility read here is therefore the dialog's state after the refusal,
                // before Run's idle timeout could close it.
                open = form.Visible;
            });

            // Exactly one message: one refusal, and nothing else went wrong.
            Assert.Single(messages);
            Assert.True(open);
            Assert.Null(dialog.TestTakenGeneral);
        }

        /// <summary>
        /// The dialog of the code's group, built from the code's default test as the test-program
        /// window builds it.
        /// </summary>
        private static FormTest Open(EnumTestType testType, string tab)
        {
            // The default test is the TestInstance method named like the code; for R it is new
            // TestInstance().R().
            object test = typeof(TestInstance).GetMethod(testType.ToString()).Invoke(new TestInstance(), null);
            int group = (int)TestTypesGrouping.TestTypesGroupings.First(g => g.EnmTestType == (int)testType).GroupType;
            // Group 27 opens frmOut, group 28 opens frmWait, and any other group g opens frmTestg,
            // so group 5 opens frmTest5.
            string name = group == 27 ? "frmOut" : group == 28 ? "frmWait" : "frmTest" + group;
            // The form type is looked up in FormTest's assembly under BranoRex.TestType, and its
            // constructor takes (tab, testType, test) in that order.
            return (FormTest)Activator.CreateInstance(typeof(FormTest).Assembly.GetType("BranoRex.TestType." + name), tab, testType, test);
        }

        /// <summary>
        /// Shows the dialog modally and runs fill in it (from a timer of its own: a timer does not
        /// tick again inside its own handler); message boxes are closed and their text returned,
        /// and a dialog still open after fill is closed.
        /// </summary>
        private static List<string> Run(Form dialog, Action<Form> fill)
        {
            var messages = new List<string>();
            // Counts watch ticks that found no message box; it starts counting before fill runs as
            // well.
            int ticks = 0;
            using (var watch = new Timer { Interval = 50 })
            using (var start = new Timer { Interval = 50 })
            {
                watch.Tick += (sender, e) =>
                {
                    // Any open form whose type name contains MessageBox counts as a message box.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                    if (box != null)
                    {
                        // The text is the box's control texts joined by spaces, followed by its
                        // caption.
                        messages.Add(string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)) + box.Text);
                        box.Close();
                    }
                    else if (++ticks > 20 && dialog.Visible)
                    {
                        dialog.Close();
                    }
                };
                start.Tick += (sender, e) =>
                {
                    // The timer stops before fill, so fill runs once.
                    start.Stop();
                    fill(dialog);
                };
                watch.Start();
                start.Start();
                // ShowDialog blocks here, and its modal loop is what delivers both timers' ticks.
                dialog.ShowDialog();
            }

            return messages;
        }

        /// <summary>
        /// Winding k's terminals for the k-th pair or list; every value inside its range, load
        /// compensation off (a fixture scaling of 10), a user offset of 5.
        /// </summary>
        private static void Fill(Form form)
        {
            // One counter is shared by pairs and lists, and each use moves it on. Two pairs take
            // H1/L1 and H2/L2, and a list after them takes H3.
            int winding = 1;
            foreach (Control control in All(form))
            {
                switch (control)
                {
                    case TerminalHighAndLowUserControl pair:
                        Set(pair, "cboHigh", "H" + winding);
                        Set(pair, "cboLow", "L" + winding++);
                        Set(pair, "cboCommon", "L6");
                        foreach (TextBox resistance in All(pair).OfType<TextBox>())
                        {
                            resistance.Text = "600";
                        }

                        break;
                    case TerminalAvailableAndUsedUserControl list:
                        var available = (ListBox)Find(list, "lstAvailable");
                        // Selects the item "Hk" in the list of available terminals, then moves it
                        // across with Add.
                        available.SelectedItems.Add("H" + winding++);
                        Click(list, "btnAdd");
                        break;
                    case ParameterUserControl parameter:
                        foreach (IParameterObject p in parameter.Parameter.ParametersObjects)
                        {
                            // A parameter whose unit ends in "A" and that has a second range uses
                            // Range2. The text box is found by the label stripped to letters and
                            // digits, so "Test Current" gives txtTestCurrent.
                            Set(parameter, "txt" + Name(p.ParameterLabel), Value(p.Option.Range2 != null && p.Option.OptionValue.EndsWith("A") ? p.Option.Range2 : p.Option.Range1, p.Option.OptionValue, 0.5));
                        }

                        break;
                    case LimitMinMaxUserControl limit:
                        Set(limit, "txtNominalValue", Value(limit.LimitMinMax.NominalUnit.Range1, limit.LimitMinMax.NominalUnit.OptionValue, 0.5));
                        // Minimum, nominal and maximum are taken at a quarter, a half and three
                        // quarters of their ranges.
                        Set(limit, "txtMinimumValue", Value(limit.LimitMinMax.MinimumUnit.Range1, limit.LimitMinMax.MinimumUnit.OptionValue, 0.25));
                        Set(limit, "txtMaximumValue", Value(limit.LimitMinMax.MaximumUnit.Range1, limit.LimitMinMax.MaximumUnit.OptionValue, 0.75));
                        Set(limit, "txtNegativeError", "5");
                        Set(limit, "txtPositiveError", "5");
                        break;
                    case LimitAnyUserControl limit:
                        foreach (ILimitObject l in limit.LimitAny.LimitsObjects)
                        {
                            // Labels starting with "Upper" go to three quarters of the range and
                            // all others to a quarter.
                            Set(limit, "txt" + Name(l.LimitLabel), Value(l.Option.Range1, l.Option.OptionValue, l.LimitLabel.StartsWith("Upper") ? 0.75 : 0.25));
                        }

                        break;
                    case LimitRatioUserControl limit:
                        var xy = limit.Limit as ILimitMatchingXYResistance;
                        // A limit without X/Y resistances gets empty texts for those boxes.
                        Set(limit, "txtXResistance", xy == null ? "" : Value(xy.XResistanceUnit.Range1, xy.XResistanceUnit.OptionValue, 0.5));
                        Set(limit, "txtYResistance", xy == null ? "" : Value(xy.YResistanceUnit.Range1, xy.YResistanceUnit.OptionValue, 0.5));
                        Set(limit, "txtNominalRatio", "2");
                        Set(limit, "txtPrimary", "1");
                        Set(limit, "txtSecondary", "10");
                        Set(limit, "txtNegativeError", "5");
                        Set(limit, "txtPositiveError", "5");
                        break;
                    case ReferenceImpedanceUserControl impedance:
                        Set(impedance, "txtReal", Value(impedance.ReferenceImpedance.RealOptionValue.Range1, "Ohm", 0.5));
                        Set(impedance, "txtImaginary", Value(impedance.ReferenceImpedance.ImaginaryOptionValue.Range1, "Ohm", 0.5));
                        break;
                    case FrequencyUserControl frequency:
                        // Two frequencies are added: 1000 in the unit already selected, then 2
                        // with kHz chosen.
                        Set(frequency, "txtFrequency", "1000");
                        Click(frequency, "btnAdd");
                        Set(frequency, "txtFrequency", "2");
                        Set(frequency, "cboUnit", "kHz");
                        Click(frequency, "btnAdd");
                        break;
                    case UserOffsetUserControl offset:
                        ((CheckBox)Find(offset, "chkEnable")).Checked = true;
                        Set(offset, "txtUserOffset", "5");
                        break;
                    case CompensationAnyUserControl compensation:
                        foreach (CheckBox loadCompensation in All(compensation).OfType<CheckBox>())
                        {
                            loadCompensation.Checked = false;
                        }

                        // Only text boxes still enabled after the checkboxes are cleared get the
                        // scaling.
                        All(compensation).OfType<TextBox>().Where(t => t.Enabled).ToList().ForEach(t => t.Text = "10");

                        break;
                    case RelayUserControl relay:
                        // Checks every second checkbox in control order: the second, the fourth
                        // and so on.
                        All(relay).OfType<CheckBox>().Where((c, i) => i % 2 == 1).ToList().ForEach(c => c.Checked = true);
                        break;
                    case WaitUserControl wait:
                        Set(wait, "txtDuration", "500");
                        break;
                }
            }
        }

        /// <summary>
        /// A value at the given place of the range, in the unit (the range's middle is its
        /// geometric middle when it spans decades), with one significant digit.
        /// </summary>
        private static string Value(Range range, string unit, double place)
        {
            if (range == null)
            {
                // A field with no range gets "2".
                return "2";
            }

            // When Min > 0 and Max/Min > 100, the place is taken on a log scale: 1 to 10000 at 0.5
            // gives 10^(0 + 0.5·4) = 100. Otherwise it is linear: 0 to 10 at 0.25 gives 2.5.
            double value = range.Min > 0 && range.Max / range.Min > 100
                ? Math.Pow(10, Math.Log10(range.Min) + place * (Math.Log10(range.Max) - Math.Log10(range.Min)))
                : range.Min + place * (range.Max - range.Min);
            double inUnit = Conversion.ToUnit((float)value, Output.GetUnitPrefix(unit));
            // This is the power of ten of the leading digit: 2.5 gives 1, and 1234 gives 1000.
            double digit = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(inUnit))));
            // Math.Round rounds halves to even, so 2.5 becomes "2" and 1234 becomes "1000". Zero
            // is caught here because its logarithm is minus infinity, and "R" writes the double so
            // it reads back exactly.
            return inUnit == 0 ? "0" : (Math.Round(inUnit / digit) * digit).ToString("R");
        }

        private static string Name(string label) => new string(label.Where(char.IsLetterOrDigit).ToArray());

        /// <summary>
        /// Visits every control below root, each before its own children, and leaves root itself
        /// out.
        /// </summary>
        private static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Returns the first control with that Name in the order All gives, or null.
        /// </summary>
        private static Control Find(Control root, string name) => All(root).FirstOrDefault(c => c.Name == name);

        private static void Set(Control root, string name, string text)
        {
            // An empty text clears a combo box's selection instead of typing into it. A name that
            // matches no control is passed over.
            if (Find(root, name) is ComboBox comboBox && text == "")
            {
                comboBox.SelectedIndex = -1;
            }
            else if (Find(root, name) is Control control)
            {
                control.Text = text;
            }
        }

        /// <summary>
        /// PerformClick raises the button's Click as a user click would, so any handler it runs,
        /// message boxes included, runs within this call.
        /// </summary>
        private static void Click(Control root, string name) => ((Button)Find(root, name)).PerformClick();
    }
}

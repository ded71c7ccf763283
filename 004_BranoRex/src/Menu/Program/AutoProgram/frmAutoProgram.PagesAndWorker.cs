/*
 * Runs the steps of the auto-program dialog. Helpers look up a part's core side, count test loops
 * per test type and pick a test frequency and voltage from a fixed table. Other methods embed the
 * parameter editor that fits the selected part type (CT, ILK or default) into the input-winding
 * and hi-pot panels. The cached editor forms are rebuilt only when the selected part type differs
 * from the one recorded at the last load. A BackgroundWorker runs short-circuit compensation,
 * open-circuit compensation or program execution as chosen by _enmActivity, and its completion
 * handler moves the dialog from one group box to the next. Worker-thread UI changes go through
 * Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Model;
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Model.TestType.Implementation;
using Newtonsoft.Json;
using SchematicDefinition;
using Service;
using Service.TestType;
using System.ComponentModel;
using static BranoRex.Menu.Program.AutoProgram.XMLAutoProgram;

namespace BranoRex.Menu.Program.AutoProgram;

public partial class frmAutoProgram : Form
{
    /// <summary>
    /// Looks up the core side of the schematic part whose number matches. byte.Parse throws on text
    /// that is not a number from 0 to 255, and First throws when no part matches. When several
    /// parts share the number, the first one in Parts wins.
    /// </summary>
    private CoreSide GetCoreSide(string partNumber)
    {
        byte b = byte.Parse(partNumber);
        return GlobalVariableService.Schematic.Parts.Where((SchematicPart x) => x.PartNumber == b).Select((SchematicPart x) => x.CoreSide).First();
    }

    /// <summary>
    /// Counts how many loops a test type needs over the grouped windings. R, LS and HPF give the
    /// group count when the part type uses total winding, and 1 otherwise. IR, HPDC, MAGI, HPAC,
    /// SURG, VS and ILK give 1. TR and L2 give one less than the group count, so 3 groups give 2
    /// and an empty list gives -1. Any other test type falls through to 0.
    /// </summary>
    private int GetTotalLoop(string partTypeName, Model.Enums.EnumTestType testType, List<WindingGrouped> wgId)
    {
        int num = wgId.Count;
        int result = 0;
        // This is evaluated for every test type, but it only affects the R/LS/HPF branch.
        bool flag = XMLAutoProgram.UseTotalWinding(partTypeName);
        if (testType == Model.Enums.EnumTestType.R || testType == Model.Enums.EnumTestType.LS || testType == Model.Enums.EnumTestType.HPF)
        {
            if (flag)
            {
                result = num;
            }
            else
            {
                result = 1;
            }
        }
        if (testType == Model.Enums.EnumTestType.IR || testType == Model.Enums.EnumTestType.HPDC || testType == Model.Enums.EnumTestType.MAGI || testType == Model.Enums.EnumTestType.HPAC || testType == Model.Enums.EnumTestType.SURG || testType == Model.Enums.EnumTestType.VS || testType == Model.Enums.EnumTestType.ILK)
        {
            result = 1;
        }
        // Pairwise tests get one loop per adjacent pair of groups, hence count minus one.
        if (testType == Model.Enums.EnumTestType.TR || testType == Model.Enums.EnumTestType.L2)
        {
            result = num - 1;
        }
        return result;
    }

    /// <summary>
    /// The current part type. LoadInputWindingSelection and LoadStressTestConfiguration compare it
    /// with their own last-loaded part type to decide whether to build a new embedded form.
    /// </summary>
    private string _selectedPartType { get; set; }

    /// <summary>
    /// Returns the first table row of the given range type whose inclusive range holds the measured
    /// value. When no row matches, including for any range type other than the two in the table, it
    /// returns the fallback built here.
    /// </summary>
    private MeasurementRangeAndTestSignal GetPreferredTestSignal(EnumMeasurementRangeType mrType, float measuredValue)
    {
        // Fallback result with range -100 to 0, 1Hz and 1V, kept when nothing below matches.
        MeasurementRangeAndTestSignal measurementRangeAndTestSignal = new MeasurementRangeAndTestSignal
        {
            MeasurementRange = RangeService.SetRange("-100", "0", ""),
            PreferredFrequency = "1Hz",
            PreferredVoltage = "1V"
        };
        // The rows of each type are listed in rising order, and each upper bound is the next row's
        // lower bound, so the ranges meet with no gaps.
        List<MeasurementRangeAndTestSignal> source = new List<MeasurementRangeAndTestSignal>
        {
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("100n", "300n", ""),
                PreferredFrequency = "3MHz",
                PreferredVoltage = "50mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("300n", "1u", ""),
                PreferredFrequency = "1MHz",
                PreferredVoltage = "150mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("1u", "3u", ""),
                PreferredFrequency = "1MHz",
                PreferredVoltage = "500mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("3u", "10u", ""),
                PreferredFrequency = "300kHz",
                PreferredVoltage = "500mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("10u", "30u", ""),
                PreferredFrequency = "100kHz",
                PreferredVoltage = "500mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("30u", "100u", ""),
                PreferredFrequency = "30kHz",
                PreferredVoltage = "500mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("100u", "300u", ""),
                PreferredFrequency = "10kHz",
                PreferredVoltage = "500mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("300u", "1m", ""),
                PreferredFrequency = "3kHz",
                PreferredVoltage = "500mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("1m", "3m", ""),
                PreferredFrequency = "1kHz",
                PreferredVoltage = "500mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("3m", "10m", ""),
                PreferredFrequency = "300Hz",
                PreferredVoltage = "500mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("10m", "30m", ""),
                PreferredFrequency = "100Hz",
                PreferredVoltage = "500mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("30m", "100m", ""),
                PreferredFrequency = "50Hz",
                PreferredVoltage = "1V"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("100m", "300m", ""),
                PreferredFrequency = "50Hz",
                PreferredVoltage = "3V"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("300m", "1", ""),
                PreferredFrequency = "50Hz",
                PreferredVoltage = "3V"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("1", "3", ""),
                PreferredFrequency = "20Hz",
                PreferredVoltage = "3V"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                MeasurementRange = RangeService.SetRange("3", "1M", ""),
                PreferredFrequency = "20Hz",
                PreferredVoltage = "5V"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                MeasurementRange = RangeService.SetRange("100n", "1u", ""),
                PreferredFrequency = "300kHz",
                PreferredVoltage = "10mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                MeasurementRange = RangeService.SetRange("1u", "10u", ""),
                PreferredFrequency = "100kHz",
                PreferredVoltage = "30mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                MeasurementRange = RangeService.SetRange("10u", "100u", ""),
                PreferredFrequency = "30kHz",
                PreferredVoltage = "50mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                MeasurementRange = RangeService.SetRange("100u", "1m", ""),
                PreferredFrequency = "10kHz",
                PreferredVoltage = "100mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                MeasurementRange = RangeService.SetRange("1m", "10m", ""),
                PreferredFrequency = "1kHz",
                PreferredVoltage = "100mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                MeasurementRange = RangeService.SetRange("10m", "100m", ""),
                PreferredFrequency = "100Hz",
                PreferredVoltage = "100mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                MeasurementRange = RangeService.SetRange("100m", "1", ""),
                PreferredFrequency = "100Hz",
                PreferredVoltage = "300mV"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                MeasurementRange = RangeService.SetRange("1", "10", ""),
                PreferredFrequency = "50Hz",
                PreferredVoltage = "1V"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                MeasurementRange = RangeService.SetRange("10", "100", ""),
                PreferredFrequency = "50Hz",
                PreferredVoltage = "5V"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                MeasurementRange = RangeService.SetRange("100", "1k", ""),
                PreferredFrequency = "50Hz",
                PreferredVoltage = "5V"
            },
            new MeasurementRangeAndTestSignal
            {
                EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                MeasurementRange = RangeService.SetRange("1k", "10k", ""),
                PreferredFrequency = "20Hz",
                PreferredVoltage = "5V"
            }
        };
        // Only rows of the requested type are scanned, so the Inductance and
        // InductanceOfTheEnergizedWinding tables never mix.
        List<MeasurementRangeAndTestSignal> list = source.Where((MeasurementRangeAndTestSignal x) => x.EnumMeasurementRangeType == mrType).ToList();
        foreach (MeasurementRangeAndTestSignal item in list)
        {
            // Both bounds are inclusive, so a value exactly on a shared boundary matches two rows.
            // The earlier, lower row wins: an Inductance of exactly 1u gets 1MHz/150mV from the
            // 300n–1u row, not 1MHz/500mV.
            if (measuredValue >= item.MeasurementRange.Min && measuredValue <= item.MeasurementRange.Max)
            {
                measurementRangeAndTestSignal = item;
                // Stops at the first match so the lower row of a shared boundary is kept.
                break;
            }
        }
        // A value below the first row's minimum or above the last row's maximum returns the
        // fallback.
        return measurementRangeAndTestSignal;
    }

    /// <summary>
    /// Shows both hi-pot test choices. LoadInputWindingSelection calls this at its start so that a
    /// part type loaded earlier on the ILK path does not leave them hidden.
    /// </summary>
    private void rbtnHiPotShow()
    {
        rbtnHPAC.Visible = true;
        rbtnHPDC.Visible = true;
    }

    /// <summary>
    /// Hides both hi-pot test choices; only the ILK path of LoadInputWindingSelection calls this.
    /// </summary>
    private void rbtnHiPotHide()
    {
        rbtnHPAC.Visible = false;
        rbtnHPDC.Visible = false;
    }

    /// <summary>
    /// Fills the input-winding panel with the editor that fits the part type: CT, then ILK, then
    /// the default MAGI editor. The hi-pot radio buttons are shown first and hidden only on
    /// the ILK path.
    /// </summary>
    private void LoadInputWindingSelection(bool enableLowTerminal)
    {
        rbtnHiPotShow();
        // CT is checked before ILK, so a part type that satisfies both gets the CT editor.
        bool flag = UseCT(_selectedPartType);
        bool flag2 = UseILKParameters(_selectedPartType);
        if (flag)
        {
            TestInstance testInstance = new TestInstance();
            // Calls the TestInstance method whose name equals the enum text. GetMethod returns
            // null when no such method exists, and the cast below throws if the returned object
            // does not implement the interface.
            object? obj = ((object)testInstance).GetType().GetMethod(Model.Enums.EnumTestType.CTM.ToString()).Invoke(testInstance, null);
            Model.TestType.Interface.ITestWithPolarity<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalHighAndLow, Model.TestType.Interface.ILimitPrimarySecondaryRatioAndTurns, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.IPolarity, Model.TestType.Interface.ICompensationAny> iTestWithPolarity = (Model.TestType.Interface.ITestWithPolarity<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalHighAndLow, Model.TestType.Interface.ILimitPrimarySecondaryRatioAndTurns, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.IPolarity, Model.TestType.Interface.ICompensationAny>)obj;
            obj = ((object)testInstance).GetType().GetMethod(Model.Enums.EnumTestType.CTP.ToString()).Invoke(testInstance, null);
            Model.TestType.Interface.ITestWithManyTerminals<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalHighAndLow, Model.TestType.Interface.ILimitMinMax, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.ICompensationAny> iTestWithManyTerminals = (Model.TestType.Interface.ITestWithManyTerminals<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalHighAndLow, Model.TestType.Interface.ILimitMinMax, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.ICompensationAny>)obj;
            // The editor is reused while the part type is unchanged. In that case the test objects
            // just built are dropped and the form keeps the ones it was created with.
            if (_frmCTParamAndTerminal == null || _PartTypeSelectedLoadInput != _selectedPartType)
            {
                _frmCTParamAndTerminal = new frmCTParamAndTerminal(Model.Enums.EnumTestType.CTM, Model.Enums.EnumTestType.CTP, iTestWithPolarity, iTestWithManyTerminals);
            }
            // Recording the part type after the check is what makes the next call for the same
            // part type reuse the form.
            _PartTypeSelectedLoadInput = _selectedPartType;
            // A Form must stop being top-level before WinForms accepts it as a child control of
            // the panel.
            _frmCTParamAndTerminal.TopLevel = false;
            // Clearing detaches whichever of the three editors was shown before, so the panel
            // holds one editor at a time. The instances stay in their fields for reuse.
            pnlInputWindingSelection.Controls.Clear();
            pnlInputWindingSelection.Controls.Add(_frmCTParamAndTerminal);
            _frmCTParamAndTerminal.FormBorderStyle = FormBorderStyle.None;
            _frmCTParamAndTerminal.Dock = DockStyle.Fill;
            _frmCTParamAndTerminal.Show();
        }
        else if (flag2)
        {
            rbtnHiPotHide();
            TestInstance testInstance2 = new TestInstance();
            object? obj2 = ((object)testInstance2).GetType().GetMethod(Model.Enums.EnumTestType.ILK.ToString()).Invoke(testInstance2, null);
            Model.TestType.Interface.ITestHiLoAvailUsed<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalAvailableAndUsed, Model.TestType.Interface.ILimitAny, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.ICompensationAny> iTestHiLoAvailUsed = (Model.TestType.Interface.ITestHiLoAvailUsed<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalAvailableAndUsed, Model.TestType.Interface.ILimitAny, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.ICompensationAny>)obj2;
            // The ILK editor shares the _PartTypeSelectedLoadInput marker with the other two
            // editors. A change of part type therefore rebuilds whichever editor is loaded next.
            if (_frmTest2Parameters == null || _PartTypeSelectedLoadInput != _selectedPartType)
            {
                _frmTest2Parameters = new frmTest2Parameters(Model.Enums.EnumTestType.ILK, lsILKHigh, lsILKLow, iTestHiLoAvailUsed);
            }
            _PartTypeSelectedLoadInput = _selectedPartType;
            _frmTest2Parameters.TopLevel = false;
            pnlInputWindingSelection.Controls.Clear();
            pnlInputWindingSelection.Controls.Add(_frmTest2Parameters);
            _frmTest2Parameters.FormBorderStyle = FormBorderStyle.None;
            _frmTest2Parameters.Dock = DockStyle.Fill;
            _frmTest2Parameters.Show();
        }
        else
        {
            TestInstance testInstance3 = new TestInstance();
            object? obj3 = ((object)testInstance3).GetType().GetMethod(Model.Enums.EnumTestType.MAGI.ToString()).Invoke(testInstance3, null);
            Model.TestType.Interface.ITestWithMeasurement<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalHighAndLow, Model.TestType.Interface.ILimitMinMax, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.IFrequency, Model.TestType.Interface.IMeasurement, Model.TestType.Interface.ICompensationAny> iTestWithMeasurement = (Model.TestType.Interface.ITestWithMeasurement<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalHighAndLow, Model.TestType.Interface.ILimitMinMax, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.IFrequency, Model.TestType.Interface.IMeasurement, Model.TestType.Interface.ICompensationAny>)obj3;
            // Keeps terminal windings whose value contains neither SCRN nor CORE.
            IEnumerable<WindingAndSide> value = AutoProgramService.GetTerminalWindings().Where((WindingAndSide x) => !x.Value.Contains("SCRN") && !x.Value.Contains("CORE"));
            // After sorting by Id, the last two entries supply the default terminals. This needs
            // at least two windings left after filtering, or the index throws.
            List<WindingAndSide> list = value.OrderBy((WindingAndSide x) => x.Id).ToList();
            // With remaining ids 1, 2 and 3, the value of id 2 becomes the high terminal and the
            // value of id 3 the low terminal.
            TerminalHighAndLow value2 = new TerminalHighAndLow
            {
                Label = "Terminals",
                HighTerminal = list[list.Count - 2].Value,
                LowTerminal = list[list.Count - 1].Value,
                Note = ""
            };
            // The defaults are written only when the _enableLowTerminalInfrmTest21ParamAndTerminal
            // field is false. The enableLowTerminal argument is used only by the constructor
            // below.
            if (!_enableLowTerminalInfrmTest21ParamAndTerminal)
            {
                iTestWithMeasurement.Terminals = value2;
            }
            if (_frmtest21ParAndTerminal == null || _PartTypeSelectedLoadInput != _selectedPartType)
            {
                // enableLowTerminal takes effect only when the form is built here. A reused form
                // keeps the setting it was created with.
                _frmtest21ParAndTerminal = new frmTest21ParamAndTerminal(Model.Enums.EnumTestType.MAGI, iTestWithMeasurement, enableLowTerminal);
            }
            _PartTypeSelectedLoadInput = _selectedPartType;
            _frmtest21ParAndTerminal.TopLevel = false;
            pnlInputWindingSelection.Controls.Clear();
            pnlInputWindingSelection.Controls.Add(_frmtest21ParAndTerminal);
            _frmtest21ParAndTerminal.FormBorderStyle = FormBorderStyle.None;
            _frmtest21ParAndTerminal.Dock = DockStyle.Fill;
            _frmtest21ParAndTerminal.Show();
        }
    }

    /// <summary>
    /// True when the CT or ILK path has filled in its own hi-pot parameter values. It is passed to
    /// the frmTest23Parameter constructor.
    /// </summary>
    private bool UseParametersDefault { get; set; }

    private void LoadStressTestConfiguration()
    {
        // Reset on each load so the default path leaves it false.
        UseParametersDefault = false;
        TestInstance testInstance = new TestInstance();
        // _hipotEnmTestType names the TestInstance method to call; on the ILK path it is replaced
        // for good with HPF, which later calls then use.
        object? obj = ((object)testInstance).GetType().GetMethod(_hipotEnmTestType.ToString()).Invoke(testInstance, null);
        Model.TestType.Interface.ITestHiLoAvailUsed<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalAvailableAndUsed, Model.TestType.Interface.ILimitAny, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.ICompensationAny> iTestHiLoAvailUsed = (Model.TestType.Interface.ITestHiLoAvailUsed<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalAvailableAndUsed, Model.TestType.Interface.ILimitAny, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.ICompensationAny>)obj;
        bool flag = UseCT(_selectedPartType);
        bool flag2 = UseILKParameters(_selectedPartType);
        // CT path: the four parameter slots get 2 with unit kV, Frequency, 0.1 and 0.5.
        // ParametersObjects must hold at least four entries.
        if (flag)
        {
            iTestHiLoAvailUsed.Parameter.ParametersObjects[0].ParameterValue = 2f;
            iTestHiLoAvailUsed.Parameter.ParametersObjects[0].Option.OptionValue = "kV";
            iTestHiLoAvailUsed.Parameter.ParametersObjects[1].ParameterValue = Frequency;
            iTestHiLoAvailUsed.Parameter.ParametersObjects[2].ParameterValue = 0.1f;
            iTestHiLoAvailUsed.Parameter.ParametersObjects[3].ParameterValue = 0.5f;
            UseParametersDefault = true;
        }
        else if (flag2)
        {
            _hipotEnmTestType = Model.Enums.EnumTestType.HPF;
            obj = ((object)testInstance).GetType().GetMethod(_hipotEnmTestType.ToString()).Invoke(testInstance, null);
            iTestHiLoAvailUsed = (Model.TestType.Interface.ITestHiLoAvailUsed<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalAvailableAndUsed, Model.TestType.Interface.ILimitAny, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.ICompensationAny>)obj;
            // The first HPF parameter is seven times Voltage, so a Voltage of 10 gives 70.
            iTestHiLoAvailUsed.Parameter.ParametersObjects[0].ParameterValue = 7f * Voltage;
            iTestHiLoAvailUsed.Parameter.ParametersObjects[1].ParameterValue = 0.5f;
            UseParametersDefault = true;
        }
        else
        {
            // Default path: slot 0 keeps the value the TestInstance method returned, and slots 1
            // to 3 get Frequency, 0.1 and 1.
            iTestHiLoAvailUsed.Parameter.ParametersObjects[1].ParameterValue = Frequency;
            iTestHiLoAvailUsed.Parameter.ParametersObjects[2].ParameterValue = 0.1f;
            iTestHiLoAvailUsed.Parameter.ParametersObjects[3].ParameterValue = 1f;
        }
        // This cache has its own marker, separate from the input-winding one. A reused form keeps
        // its original test object, so the values set above reach the editor only when it is built
        // anew.
        if (_frmTest23Parameter == null || _PartTypeSelectedLoadStress != _selectedPartType)
        {
            _frmTest23Parameter = new frmTest23Parameter(_hipotEnmTestType, UseParametersDefault, iTestHiLoAvailUsed);
        }
        _PartTypeSelectedLoadStress = _selectedPartType;
        _frmTest23Parameter.TopLevel = false;
        pnlHpacHpdc.Controls.Clear();
        pnlHpacHpdc.Controls.Add(_frmTest23Parameter);
        _frmTest23Parameter.FormBorderStyle = FormBorderStyle.None;
        _frmTest23Parameter.Dock = DockStyle.Fill;
        _frmTest23Parameter.Show();
    }

    /// <summary>
    /// Empties the hi-pot panel but records the current part type as loaded. A later
    /// LoadStressTestConfiguration for the same part type then re-adds the cached form instead of
    /// building a new one.
    /// </summary>
    private void ClearLoadStressTestConfiguration()
    {
        _PartTypeSelectedLoadStress = _selectedPartType;
        pnlHpacHpdc.Controls.Clear();
    }

    /// <summary>
    /// Starts from the index XMLAutoProgram gives for the combo box text. Whenever Index is not 1,
    /// that lookup is replaced by Index + 1, so an Index of 3 yields 4.
    /// </summary>
    private int GetSelectedPartTypeIndex()
    {
        string itemText = cbxPartType.GetItemText(cbxPartType.SelectedItem);
        int num = XMLAutoProgram.GetIndex(itemText);
        if (Index != 1)
        {
            num = Index + 1;
        }
        return num;
    }

    /// <summary>
    /// Only the progress window is closed here; nothing in this handler asks the running DoWork to
    /// stop.
    /// </summary>
    private void CancelProgress(object sender, EventArgs e)
    {
        if (backgroundWorker1.WorkerSupportsCancellation)
        {
            _progress.Close();
        }
    }

    /// <summary>
    /// Runs on the worker thread, which is why the view and button helpers it calls marshal to the
    /// UI thread. Each case shows its group box, the progress bar and the disabled buttons before
    /// the long-running step starts. The short-circuit case also calls SetGeneralTest first.
    /// </summary>
    private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
    {
        BackgroundWorker backgroundWorker = sender as BackgroundWorker;
        switch (_enmActivity)
        {
            case Model.Enums.EnumActivity.ShortCircuit:
                ShortCircuitView();
                ShowProgressBar();
                ButtonDisable();
                SetGeneralTest();
                CompensateRunShortCircuit(confirmation);
                break;
            case Model.Enums.EnumActivity.OpenCircuit:
                OpenCircuitView();
                ShowProgressBar();
                ButtonDisable();
                CompensateRunOpenCircuit(confirmation);
                break;
            case Model.Enums.EnumActivity.ProgramExecution:
                ProgramExecutionView();
                ShowProgressBar();
                ButtonDisable();
                ProgExecution(confirmation);
                break;
        }
        // Reached only when the chosen step returns without throwing. An exception skips this and
        // the DialogResult line and arrives in RunWorkerCompleted as e.Error.
        backgroundWorker.ReportProgress(100);
        DialogResult = DialogResult.OK;
    }

    private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
    }

    /// <summary>
    /// Hides the progress bar, then either reports the worker's exception or advances the dialog to
    /// the next step.
    /// </summary>
    private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        HideProgressBar();
        if (e.Error != null)
        {
            // On failure the Error field is set to false before the exception message is shown.
            Error = false;
            string text = e.Error.Message;
            SetMessage(text);
            // This runs on the UI thread, which must stay free to take the OK click: the wait is
            // made on another thread.
            System.Threading.Tasks.Task.Run(() => { Wait(); HideMsgEnableBtn(); });
            // Returning here leaves the dialog on the current step, so the next group box is not
            // shown after a failure.
            return;
        }
        // After short-circuit compensation, all buttons are enabled and the open-circuit box is
        // shown. After open-circuit compensation, the execution buttons are set and the execution
        // box is shown. ProgramExecution has no case, so only the progress bar changes.
        switch (_enmActivity)
        {
            case Model.Enums.EnumActivity.ShortCircuit:
                ButtonEnable();
                gbOpenCircuitCompensation.BringToFront();
                // The Visible change is marshalled when the handler is not on the control's
                // thread; otherwise it is set directly.
                if (gbOpenCircuitCompensation.InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        gbOpenCircuitCompensation.Visible = true;
                    }));
                }
                else
                {
                    gbOpenCircuitCompensation.Visible = true;
                }
                break;
            case Model.Enums.EnumActivity.OpenCircuit:
                ButtonForExecution();
                gbProgramExecution.BringToFront();
                if (gbProgramExecution.InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        gbProgramExecution.Visible = true;
                    }));
                }
                else
                {
                    gbProgramExecution.Visible = true;
                }
                break;
        }
    }

    /// <summary>
    /// Locks Skip, OK and Back while a step runs. DoWork calls this from the worker thread, so the
    /// change goes through Invoke.
    /// </summary>
    private void ButtonDisable()
    {
        if (base.InvokeRequired)
        {
            Invoke(new MethodInvoker(delegate
            {
                btnSkip.Enabled = false;
                btnOK.Enabled = false;
                btnBack.Enabled = false;
            }));
        }
        else
        {
            btnSkip.Enabled = false;
            btnOK.Enabled = false;
            btnBack.Enabled = false;
        }
    }

    /// <summary>
    /// Unlocks Skip, OK and Back after short-circuit compensation so the user can move on to
    /// open-circuit compensation.
    /// </summary>
    private void ButtonEnable()
    {
        if (base.InvokeRequired)
        {
            Invoke(new MethodInvoker(delegate
            {
                btnSkip.Enabled = true;
                btnOK.Enabled = true;
                btnBack.Enabled = true;
            }));
        }
        else
        {
            btnSkip.Enabled = true;
            btnOK.Enabled = true;
            btnBack.Enabled = true;
        }
    }

    /// <summary>
    /// The state for the execution step: OK and Back are enabled, but Skip stays disabled.
    /// </summary>
    private void ButtonForExecution()
    {
        if (base.InvokeRequired)
        {
            Invoke(new MethodInvoker(delegate
            {
                btnSkip.Enabled = false;
                btnOK.Enabled = true;
                btnBack.Enabled = true;
            }));
        }
        else
        {
            btnSkip.Enabled = false;
            btnOK.Enabled = true;
            btnBack.Enabled = true;
        }
    }

    /// <summary>
    /// Brings the short-circuit compensation box to the front and shows it, on the UI thread even
    /// when called from DoWork.
    /// </summary>
    private void ShortCircuitView()
    {
        if (InvokeRequired)
        {
            Invoke(new MethodInvoker(delegate
            {
                gbShortCircuitCompensation.BringToFront();
                gbShortCircuitCompensation.Visible = true;
            }));
        }
        else
        {
            gbShortCircuitCompensation.BringToFront();
            gbShortCircuitCompensation.Visible = true;
        }
    }

    /// <summary>
    /// Brings the open-circuit compensation box to the front and shows it, on the UI thread even
    /// when called from DoWork.
    /// </summary>
    private void OpenCircuitView()
    {
        if (InvokeRequired)
        {
            Invoke(new MethodInvoker(delegate
            {
                gbOpenCircuitCompensation.BringToFront();
                gbOpenCircuitCompensation.Visible = true;
            }));
        }
        else
        {
            gbOpenCircuitCompensation.BringToFront();
            gbOpenCircuitCompensation.Visible = true;
        }
    }

    /// <summary>
    /// Brings the program execution box to the front and shows it, on the UI thread even when
    /// called from DoWork.
    /// </summary>
    private void ProgramExecutionView()
    {
        if (InvokeRequired)
        {
            Invoke(new MethodInvoker(delegate
            {
                gbProgramExecution.BringToFront();
                gbProgramExecution.Visible = true;
            }));
        }
        else
        {
            gbProgramExecution.BringToFront();
            gbProgramExecution.Visible = true;
        }
    }
}

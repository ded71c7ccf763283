using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Model.Enums;
using Model.TestProgram;

namespace BranoRex.Menu.Program.AutoProgram
{
    public partial class frmAutoProgram : Form
    {
        /// <summary>
        /// The input winding's voltage and frequency and its terminals, as the input page set them;
        /// the stress test and the surge test are built from them. Frequency starts at 50 Hz for
        /// part types without an input page.
        /// </summary>
        private float Voltage { get; set; }
        private float Frequency { get; set; } = 50;
        private string HighTerminal { get; set; }
        private string LowTerminal { get; set; }

        private string PrimaryHighTerminal => _frmCTParamAndTerminal.PrimaryHighTerminal;
        private string PrimaryLowTerminal => _frmCTParamAndTerminal.PrimaryLowTerminal;
        private string SecondaryHighTerminal => _frmCTParamAndTerminal.SecondaryHighTerminal;
        private string SecondaryLowTerminal => _frmCTParamAndTerminal.SecondaryLowTerminal;

        /// <summary>
        /// The learning run's limits: 10 % below and above the measured value.
        /// </summary>
        private float MinResult(float measured) => measured * 0.9f;
        private float MaxResult(float measured) => measured * 1.1f;

        /// <summary>
        /// Shows the page of Index (1 part type, 2 input winding, 3 stress test, 4 short circuit, 5
        /// open circuit, 6 program execution) and fills the input and stress pages. Skip is offered
        /// only on the open circuit page.
        /// </summary>
        private void IndexChanged()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(IndexChanged));
                return;
            }
            GroupBox[] pages = { gbSelectPartType, gbInputWindingSelection, gbStressTestConfiguration, gbShortCircuitCompensation, gbOpenCircuitCompensation, gbProgramExecution };
            for (int i = 0; i < pages.Length; i++)
            {
                pages[i].Visible = i == Index - 1;
            }
            btnSkip.Enabled = Index == 5;
            if (Index == 2)
            {
                LoadInputWindingSelection(_enableLowTerminalInfrmTest21ParamAndTerminal);
            }
            else if (Index == 3 && _PartTypeSelectedLoadStress != _selectedPartType)
            {
                // A new part type starts again from HPAC; the radio buttons act only after the load.
                EnableHpacHpdc = false;
                rbtnHPAC.Checked = true;
                _hipotEnmTestType = EnumTestType.HPAC;
                LoadStressTestConfiguration();
                EnableHpacHpdc = true;
            }
        }

        /// <summary>
        /// OK takes the page's settings and goes on: from the part type to its first page (part types
        /// 2 and 3 have an input and/or a stress page, the others go straight to the compensation),
        /// and on the last three pages runs the step in the background worker.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                switch (Index)
                {
                    case 1:
                        _testTakenGeneral.Clear();
                        int partTypeIndex = XMLAutoProgram.GetIndex(_selectedPartType);
                        Index = partTypeIndex == 2 ? 2 : partTypeIndex == 3 ? 3 : 4;
                        break;
                    case 2:
                        if (ReadInputWindingSelection())
                        {
                            Index = 3;
                        }
                        break;
                    case 3:
                        _frmTest23Parameter.btnOK_Click(sender, e);
                        if (_frmTest23Parameter.TestTakenGeneral != null)
                        {
                            _testTakenGeneral.RemoveAll(x => x.EnmTestType == EnumTestType.HPAC || x.EnmTestType == EnumTestType.HPDC || x.EnmTestType == EnumTestType.HPF);
                            _testTakenGeneral.Add(_frmTest23Parameter.TestTakenGeneral);
                            Index = 4;
                        }
                        break;
                    case 4:
                        RunActivity(EnumActivity.ShortCircuit);
                        break;
                    case 5:
                        RunActivity(EnumActivity.OpenCircuit);
                        break;
                    case 6:
                        RunActivity(EnumActivity.ProgramExecution);
                        break;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Skips the open circuit compensation.
        /// </summary>
        private void btnSkip_Click(object sender, EventArgs e)
        {
            Index = 6;
            ButtonForExecution();
        }

        /// <summary>
        /// The compensation steps move Index on to the next page, which RunWorkerCompleted shows;
        /// ProgExecution moves it itself.
        /// </summary>
        private void RunActivity(EnumActivity activity)
        {
            if (backgroundWorker1.IsBusy)
            {
                return;
            }
            _enmActivity = activity;
            confirmation = DialogResult.OK;
            if (activity != EnumActivity.ProgramExecution)
            {
                Index++;
            }
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Takes the input page's editor: its tests become the reference tests and its voltage,
        /// frequency and terminals the wizard's. False when the editor refused its input.
        /// </summary>
        private bool ReadInputWindingSelection()
        {
            var tests = new List<TestTakenGeneral>();
            if (XMLAutoProgram.UseCT(_selectedPartType))
            {
                _frmCTParamAndTerminal.ctm = null;
                _frmCTParamAndTerminal.ctp = null;
                _frmCTParamAndTerminal.btnOK_Click(this, EventArgs.Empty);
                tests.Add(_frmCTParamAndTerminal.ctm);
                tests.Add(_frmCTParamAndTerminal.ctp);
                Frequency = _frmCTParamAndTerminal.Frequency;
            }
            else if (XMLAutoProgram.UseILKParameters(_selectedPartType))
            {
                _frmTest2Parameters.btnOK_Click(this, EventArgs.Empty);
                tests.Add(_frmTest2Parameters.TestTakenGeneral);
                Voltage = _frmTest2Parameters.Voltage;
            }
            else
            {
                _frmtest21ParAndTerminal.btnOK_Click(this, EventArgs.Empty);
                tests.Add(_frmtest21ParAndTerminal.TestTakenGeneral);
                Voltage = _frmtest21ParAndTerminal.Voltage;
                Frequency = _frmtest21ParAndTerminal.Frequency;
                HighTerminal = _frmtest21ParAndTerminal.HighTerminal;
                LowTerminal = _frmtest21ParAndTerminal.LowTerminal;
            }
            if (tests.Contains(null))
            {
                return false;
            }
            _testTakenGeneral.RemoveAll(x => tests.Exists(t => t.EnmTestType == x.EnmTestType));
            _testTakenGeneral.AddRange(tests);
            return true;
        }
    }

    public class MeasurementRangeAndTestSignal
    {
        public EnumMeasurementRangeType EnumMeasurementRangeType { get; set; }
        public Model.TestType.Interface.Range MeasurementRange { get; set; }
        public string PreferredFrequency { get; set; }
        public string PreferredVoltage { get; set; }
    }

    public class PartType
    {
        public string Name { get; set; }
        public List<EnumTestType> EnmTestTypes { get; set; }
        public EnumMeasurementRangeType EnmMeasurementRangeType { get; set; }

        /// <summary>
        /// EnmTestTypes starts as an empty list, never null, so test types can be added straight
        /// away; the setter can still replace it.
        /// </summary>
        public PartType()
        {
            EnmTestTypes = new List<EnumTestType>();
        }
    }
}

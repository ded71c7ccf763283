using System.Collections.Generic;
using System.Windows.Forms;
using Model.Enums;

namespace BranoRex.Menu.Program.AutoProgram
{
    public partial class frmAutoProgram : Form
    {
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

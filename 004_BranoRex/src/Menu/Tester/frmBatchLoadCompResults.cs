using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BranoRex.Properties;
using Service.Tester;

namespace BranoRex.Menu.Tester
{
    /// <summary>
    /// The last step of a batch load: with the golden part fitted, the downloaded program is run
    /// and the results of the tests that use load compensation are shown.
    /// </summary>
    public partial class frmBatchLoadCompResults : Form
    {
        public frmMain OwnerObjectBatchLoad { get; set; }

        public frmBatchLoadCompResults()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Result line n (A_RES_E,0,n,…) belongs to the n-th test of the lists, in the order
        /// IsLoadCompEnableForBatchLoad gives one flag per test.
        /// </summary>
        public void Execute()
        {
            List<bool> isLoadComp = OwnerObjectBatchLoad.IsLoadCompEnableForBatchLoad();
            string data;
            try
            {
                data = RunProgramService.RunBySerialPort();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            foreach (string line in data.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()))
            {
                string[] fields = line.Split(',');
                if (line.StartsWith("A_RES_E,0,") && fields.Length > 8)
                {
                    int index = int.Parse(fields[2]) - 1;
                    if (index < isLoadComp.Count && isLoadComp[index])
                        dgvResults.Rows.Add(fields[2], fields[3], fields[8] + fields[7]);
                }
            }
            Show();
        }
    }
}

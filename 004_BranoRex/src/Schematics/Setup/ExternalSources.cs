/*
 * Lets the user keep a list of named external source definitions in an XML file under the roaming
 * application data folder, and pick one of them as the current global external source. The list
 * box holds a fixed "None" entry followed by each stored SourceType. Selecting an entry runs
 * GetData, which reads that entry's Data element back into the editing controls, while
 * SelectedType rearranges the controls for whichever of the three source kinds cbType shows. New
 * clears the selection so that Save appends an entry; Save with a selection rewrites the selected
 * entry; Delete removes it. Each of these writes the file back at once. OK turns the current field
 * values into a Model.ExternalSource.ExternSource with a numeric type code and stores it in
 * Service.GlobalVariableService, and the second constructor maps such an object back onto the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using System.Xml.Linq;
using System.IO;

using BranoRex.Properties;

using AT5600ControlLibrary;

namespace BranoRex.Schematics.Setup
{
    public partial class ExternalSources : Form
    {
        /// <summary>
        /// When true, each cbType selection change also resets the current-sensing ratio boxes to 1
        /// and 20 through InitPriSec. It is cleared after an entry is loaded or saved, so switching
        /// type on an existing entry keeps its ratio. New, Delete and the default constructor set
        /// it again.
        /// </summary>
        private bool _bEnable = true;

        /// <summary>
        /// Common External Sources
        /// </summary>
        public ExternalSources()
        {
            InitializeComponent();


            // Builds the list from the file, creating the folder and an empty file when they are
            // absent. Selecting "None" inside it runs GetData, which hides the DC coupled box
            // along with the other editing controls. Setting cbType afterwards runs SelectedType,
            // which shows that box again, so the next line hides it once more.
            InitializeFile();
            chkDCCoupled.Visible = false;
            // Puts the ratio boxes at 1 and 20 before LoadSourceTypeData may replace them with a
            // stored entry's values.
            InitPriSec();
            _bEnable = true;
            // Shows the source currently held in Service.GlobalVariableService, either in the None
            // layout or as the matching stored entry, and selects it in the list.
            LoadSourceTypeData();
        }

        /// <summary>
        /// Default current transformer ratio of 1 primary to 20 secondary turns. btnOk later stores
        /// Sec divided by Pri, so these defaults give a ratio of 20.
        /// </summary>
        private void InitPriSec()
        {
            txtPri.Text = "1";
            txtSec.Text = "20";
        }

        /// <summary>
        /// External Sources
        /// </summary>
        /// <param name="externSource"></param>
        public ExternalSources(Model.ExternalSource.ExternSource externSource)
        {
            InitializeComponent();
            // Builds the same path as InitializeFile but only reads it here; the folder and file
            // are created only in the final else branch, through InitializeFile.
            string appName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string subPath = System.IO.Path.Combine(appName, "External Source (AT Editor)");

            string extSourcePath = System.IO.Path.Combine(subPath, "ExternalSource.xml");

            // Type codes "1", "2" and "3" are the ones btnOk writes for amplifier, transformer and
            // programmable AC source entries. Any other code, including that of a None source,
            // falls through to the last branch.
            if (externSource.Type == "1")
            {
                txtSourceType.Text = externSource.SourceType;

                // On a drop-down list, assigning Text selects the matching item and raises
                // cbType_SelectedIndexChanged. With _bEnable still at its initial true, that
                // handler resets the ratio boxes, which is why txtPri and txtSec are filled only
                // after this line.
                cbType.Text = "Amplifier / Analog Control";

                txtBaseType1.Text = externSource.AmplifierVoltageGain;

                cmbCurrentSensing.Text = "Current Sense";

                // The model keeps only the ratio Sec / Pri, so it is shown as 1 : ratio. For
                // example, a stored "20" shows as 1 : 20, and an entry confirmed as 2 : 5 comes
                // back as 1 : 2.5.
                txtPri.Text = "1";

                txtSec.Text = externSource.CurrentTransformerTurnsRatio;

                // btnOk writes "1" for a checked DC coupled box and "0" otherwise, so every other
                // value leaves the box unchecked.
                if (externSource.AmplifierDCCoupled == "1")
                {

                    chkDCCoupled.Checked = true;

                }

                else
                {

                    chkDCCoupled.Checked = false;

                }

                // Rebuilds the list as "None" plus the stored names, so the selection below can
                // find the entry by name.
                lbExternalSources.Items.Clear();

                lbExternalSources.Items.Add("None");

                ListOfSources(extSourcePath);

                // Selecting the name raises the list's SelectedIndexChanged handler. GetData then
                // reloads the fields from the file entry of that name and applies its layout
                // through SelectedType.
                lbExternalSources.SelectedItem = externSource.SourceType;

            }

            else if (externSource.Type == "2")
            {

                txtSourceType.Text = externSource.SourceType;

                cbType.Text = "AT Output + Transformer";

                // For transformer entries the two value boxes hold the two sides of the voltage
                // ratio, which btnOk divides to get the voltage gain.
                txtBaseType1.Text = externSource.TransformerPrimary;

                txtBaseType2.Text = externSource.TransformerSecondary;

                cmbCurrentSensing.Text = "Current Sense";

                txtPri.Text = "1";

                txtSec.Text = externSource.CurrentTransformerTurnsRatio;

                lbExternalSources.Items.Clear();

                lbExternalSources.Items.Add("None");

                ListOfSources(extSourcePath);

                lbExternalSources.SelectedItem = externSource.SourceType;

            }
            else if (externSource.Type == "3")
            {
                txtSourceType.Text = externSource.SourceType;

                cbType.Text = "Programmable AC Source";

                // "0" is the only code mapped back here. It matches the single model "APT 6005",
                // which btnOk encodes as "0"; other codes leave the model box as it was.
                switch (externSource.AmplifierDCCoupled)
                {
                    case "0":
                        cmbACSourceModel.Text = "APT 6005";
                        break;
                }

                cmbCurrentSensing.Text = "Current Sense";

                txtPri.Text = "1";

                txtSec.Text = externSource.CurrentTransformerTurnsRatio;

                lbExternalSources.Items.Clear();

                lbExternalSources.Items.Add("None");

                ListOfSources(extSourcePath);

                lbExternalSources.SelectedItem = externSource.SourceType;
            }

            else
            {

                // An unknown code, or a None source, starts the form the same way the default
                // constructor does: the file is ensured, "None" is selected, and the DC coupled
                // box is hidden again after SelectedType showed it.
                InitializeFile();

                chkDCCoupled.Visible = false;

            }

            // Runs after every branch, so the global current source, and not only the object
            // passed in, decides the final selection and field values.
            LoadSourceTypeData();
        }

        /// <summary>
        /// Save button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {

            // CheckInputsAndSave either appends or rewrites an entry, depending on whether a list
            // entry is selected. Clearing _bEnable afterwards keeps a following type change from
            // resetting the ratio of the entry just saved.
            CheckInputsAndSave();
            _bEnable = false;
        }

        /// <summary>
        /// New Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // InitializeNew clears the list selection, which makes the next Save append rather
            // than edit. It also empties the ratio boxes, so InitPriSec must run after it to
            // restore 1 : 20.
            this.InitializeNew();
            InitPriSec();
            // A fresh entry has no stored ratio, so type changes while filling it in reset the
            // ratio to the default again.
            _bEnable = true;

        }

        /// <summary>
        /// Initializing the file
        /// </summary>
        private void InitializeFile()
        {
            // Resets the list to the single "None" entry and then appends the stored names. If no
            // file exists yet, it creates the folder and a file with an empty ExternalSource root
            // instead. Any exception is shown in a message box, and the form keeps whatever state
            // was reached.
            try
            {

                lbExternalSources.Items.Clear();

                lbExternalSources.Items.Add("None");

                // Selecting "None" raises SelectedIndexChanged, so GetData switches the form to
                // its hidden-controls layout before the combo boxes are set.
                lbExternalSources.SetSelected(0, true);

                //initialize combo box
                cbType.SelectedItem = "Amplifier / Analog Control";

                // Preselecting the single current sensing option gives the box non-empty text, so
                // the required-field checks in Save and Edit pass for it.
                cmbCurrentSensing.SelectedItem = "Current Sense";


                string appName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                string subPath = System.IO.Path.Combine(appName, "External Source (AT Editor)");

                string extSourcePath = System.IO.Path.Combine(subPath, "ExternalSource.xml");

                // File.Create below needs the folder to exist, so the folder is created first when
                // missing.
                if (!Directory.Exists(subPath))
                {
                    Directory.CreateDirectory(subPath);
                }

                if (!File.Exists(extSourcePath))
                {

                    // File.Create returns an open stream, which must be closed before StreamWriter
                    // can open the same path for writing.
                    FileStream fsExt = File.Create(extSourcePath);

                    fsExt.Close();

                    using (StreamWriter strWriter = new StreamWriter(extSourcePath))
                    {

                        // Writes an empty root element so that XDocument.Load in the other methods
                        // finds a root named ExternalSource to add Data children to.
                        strWriter.Write("<ExternalSource></ExternalSource>");

                    }

                }

                else
                {

                    // Only an existing file can hold entries, so a freshly created one is not
                    // read.
                    ListOfSources(extSourcePath);

                }

            }

            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());

            }
        }

        /// <summary>
        /// Load External Sources Lists
        /// </summary>
        /// <param name="path"></param>
        private void ListOfSources(string path)
        {

            // Appends the SourceType text of each child of the root element to the list, in file
            // order, after whatever entries are already there; callers add "None" first. Any load
            // or read exception, such as a file that is not XML, is shown as a message and ends
            // the listing at the point of failure.
            try
            {

                string extSourcePath = path;

                XDocument doc = XDocument.Load(extSourcePath);

                // Reads only the direct children of the root. Each child is expected to carry a
                // SourceType element, and the names are not checked for duplicates here.
                var list = from x in doc.Root.Elements()
                           select x.Element("SourceType");

                foreach (var ext in list)
                {
                    // Only the name goes into the list; the other fields are read from the file
                    // again by GetData when the entry is selected.
                    lbExternalSources.Items.Add(ext.Value);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Initialize New Textbox
        /// </summary>
        private void InitializeNew()
        {

            // With no selection, CheckInputsAndSave takes the Save path, so the next Save appends
            // a new entry instead of overwriting one.
            lbExternalSources.ClearSelected();

            txtSourceType.Text = "";

            // Shows the controls common to all three source kinds and leaves the kind-specific
            // ones to SelectedType.
            txtSourceType.Enabled = true;

            cbType.Visible = true;

            lblBaseType.Visible = true;

            txtBaseType1.Visible = true;

            lblBaseSelectType.Visible = true;

            cmbCurrentSensing.Visible = true;

            lblCurrentSense.Visible = true;

            lblRatioPriSec.Visible = true;

            lblPriSec.Visible = true;

            txtPri.Visible = true;

            txtSec.Visible = true;

            btnSave.Enabled = true;

            // Delete and OK stay off until the new entry is saved and selected. That selection
            // runs GetData and EnableControls, which turn them on again.
            btnDelete.Enabled = false;

            btnOk.Enabled = false;

            // The amplifier kind is the default after ClearAllText, and it is the kind that shows
            // the DC coupled box.
            chkDCCoupled.Visible = true;

            // Resets cbType to the amplifier kind and empties the value and ratio boxes; the New
            // handler refills the ratio afterwards.
            this.ClearAllText();

        }

        /// <summary>
        /// Checking inputs and save
        /// </summary>
        private void CheckInputsAndSave()
        {
            try
            {

                if (lbExternalSources.SelectedItem != null)

                {

                    this.Edit();

                }
                else
                {

                    this.Save();

                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());

            }

        }

        /// <summary>
        /// Edit Source Type
        /// </summary>
        private void Edit()
        {


            // Rewrites the file entry whose SourceType equals the selected list entry. It applies
            // the same checks as Save, then removes the old Data element and appends a new one
            // built from the form. It saves the file and puts the new name back at the same list
            // position.
            string appName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string subPath = System.IO.Path.Combine(appName, "External Source (AT Editor)");

            string extSourcePath = System.IO.Path.Combine(subPath, "ExternalSource.xml");

            XDocument doc = XDocument.Load(extSourcePath);


            string sourceType = string.Empty;
            string type = string.Empty;
            string strtxtBaseType1 = string.Empty;
            string strtxtBaseType2 = string.Empty;
            string currentSense = string.Empty;
            string pri = string.Empty;
            string sec = string.Empty;
            string strChkDCCoupled = chkDCCoupled.Checked.ToString();
            string strACSourceModel = string.Empty;

            int index = 0;

            // Descendants finds Data elements at any depth, whereas ListOfSources reads only the
            // root's direct children.
            var extSources = doc.Descendants("Data");

            foreach (XElement ext in extSources)
            {

                sourceType = (string)ext.Element("SourceType");

                type = (string)ext.Element("Type");

                strtxtBaseType1 = (string)ext.Element("strtxtBaseType1");

                strtxtBaseType2 = (string)ext.Element("strtxtBaseType2");

                currentSense = (string)ext.Element("CurrentSense");

                pri = (string)ext.Element("Pir");

                sec = (string)ext.Element("Sec");

                strChkDCCoupled = (string)ext.Element("DCCoupled");

                strACSourceModel = (string)ext.Element("ACSourceModel");

                // Only the element whose name matches the selected list entry is acted on. The
                // locals above are overwritten on every pass, and only sourceType is compared.
                if (sourceType == lbExternalSources.SelectedItem.ToString())
                {

                    // An empty name is rejected with the SourceMustHaveName message before any
                    // other check.
                    if (txtSourceType.Text != "" && txtSourceType.Text != null)
                    {
                        bool ok = false;

                        // Checks depend on the kind: each kind has its own required fields, and
                        // the amplifier and transformer kinds also range-check their numbers.
                        if (cbType.SelectedItem.ToString() == "Amplifier / Analog Control")
                        {
                            if (txtSourceType.Text == "" ||
                                cbType.Text == "" ||
                                txtBaseType1.Text == "" ||

                                cmbCurrentSensing.Text == "" ||
                                txtPri.Text == "" || txtSec.Text == "")
                            {
                                MessageBox.Show(Properties.Resources.FillRequiredFields, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return;
                            }
                            else
                            {

                                double dVGain = Convert.ToDouble(txtBaseType1.Text);

                                // The gain must lie between 1 and 1000 inclusive. For example, 0.5
                                // and 1200 are rejected, while 1 and 1000 pass.
                                if (dVGain >= 1 && dVGain <= 1000)
                                {
                                    ok = true;
                                }
                                else
                                {
                                    MessageBox.Show(Properties.Resources.VoltageGain1 + " 1 " + Properties.Resources.VoltageGain2 + " 1000.", "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    return;
                                }

                            }
                        }
                        else if (cbType.SelectedItem.ToString() == "AT Output + Transformer")
                        {
                            if (txtSourceType.Text == "" ||
                                cbType.Text == "" ||
                                txtBaseType1.Text == "" ||
                                cmbCurrentSensing.Text == "" ||
                                txtBaseType2.Text == "" ||
                                txtPri.Text == "" || txtSec.Text == "")
                            {
                                MessageBox.Show(Properties.Resources.FillRequiredFields, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return;
                            }
                            else
                            {

                                double dPri = Convert.ToDouble(txtBaseType1.Text);

                                double dSec = Convert.ToDouble(txtBaseType2.Text);

                                // Both sides of the voltage or turns ratio must be positive, so 0
                                // : 120 is rejected and 10 : 120 passes.
                                if (dPri > 0 && dSec > 0)
                                {
                                    ok = true;
                                }
                                else
                                {
                                    MessageBox.Show(Properties.Resources.NotLessOrEqual + " 0.", "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    return;
                                }

                            }
                        }

                        else if (cbType.SelectedItem.ToString() == "Programmable AC Source")
                        {

                            // The AC source kind needs only a chosen model and has no numeric
                            // value of its own.
                            if (txtSourceType.Text == "" ||
                                cbType.Text == "" ||
                                cmbACSourceModel.Text == "" ||
                                cmbCurrentSensing.Text == "" ||
                                txtPri.Text == "" || txtSec.Text == "")
                            {
                                MessageBox.Show(Properties.Resources.FillRequiredFields, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return;
                            }
                            else
                            {
                                ok = true;

                            }

                        }

                        // The current transformer turns are checked for every kind, and both must
                        // be greater than 0. For example, 1 : 20 passes and 0 : 20 is rejected.
                        double dPriTurns = Convert.ToDouble(txtPri.Text);

                        double dSecTurns = Convert.ToDouble(txtSec.Text);

                        if (dPriTurns > 0 && dSecTurns > 0)
                        {
                            ok = true;
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.PriAndSec + " 1.", "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return;
                        }

                        string strSourceType = txtSourceType.Text;

                        // When the name is unchanged it is found in the list, so a match is an
                        // error only when the typed name differs from the stored one. This lets an
                        // entry be saved under its own name while refusing a rename onto another
                        // entry or onto "None".
                        if (CheckDuplicates(strSourceType))
                        {

                            if (strSourceType != sourceType)
                            {
                                ok = false;

                                MessageBox.Show(Properties.Resources.SourceTypeAlreadyExist, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        // ok can be false here only through the duplicate check above; every other
                        // failure has already returned.
                        if (ok)
                        {
                            // The list position is captured before removal so that the edited name
                            // can be inserted at the same place.
                            index = lbExternalSources.SelectedIndex;

                            // The element is removed while the Descendants sequence is being
                            // enumerated; the break at the end of this block stops the loop before
                            // it continues over the changed tree.
                            ext.Remove();

                            lbExternalSources.Items.RemoveAt(index);

                            string strSource = txtSourceType.Text;

                            string strType = cbType.Text;

                            string strtxtBase1 = txtBaseType1.Text;

                            string strtxtBase2 = txtBaseType2.Text;

                            string strCurr = cmbCurrentSensing.Text;

                            string strPri = txtPri.Text;

                            string strSec = txtSec.Text;

                            string strDCCoupled = chkDCCoupled.Checked.ToString();

                            string strSourceModel = cmbACSourceModel.Text;

                            if (strType == "Amplifier / Analog Control")
                            {

                                // Each kind stores a different set of child elements. The
                                // amplifier kind keeps the gain and the DC coupled flag as "True"
                                // or "False", which GetData reads back with Convert.ToBoolean.
                                XElement xElement = new XElement("Data",
                                                                 new XElement("SourceType", strSource),
                                                                 new XElement("Type", strType),
                                                                 new XElement("strtxtBaseType1", strtxtBase1),
                                                                 new XElement("CurrentSense", strCurr),
                                                                 new XElement("Pir", strPri),
                                                                 new XElement("Sec", strSec),
                                                                 new XElement("DCCoupled", strDCCoupled));


                                // The new element is appended at the end of the root. The list
                                // keeps the entry at its old position, but the next ListOfSources
                                // call lists it last.
                                doc.Element("ExternalSource").Add(xElement);

                                doc.Save(extSourcePath);
                                lbExternalSources.Items.Insert(index, strSource);
                                btnOk.Enabled = true;
                            }
                            else if (strType == "AT Output + Transformer")
                            {

                                // Transformer entries store both sides of the voltage ratio and no
                                // DC coupled flag.
                                XElement xElement = new XElement("Data",
                                                                   new XElement("SourceType", strSource),
                                                                   new XElement("Type", strType),
                                                                   new XElement("strtxtBaseType1", strtxtBase1),
                                                                   new XElement("strtxtBaseType2", strtxtBase2),
                                                                   new XElement("CurrentSense", strCurr),
                                                                   new XElement("Pir", strPri),
                                                                   new XElement("Sec", strSec));


                                doc.Element("ExternalSource").Add(xElement);

                                doc.Save(extSourcePath);

                                lbExternalSources.Items.Insert(index, strSource);

                                btnOk.Enabled = true;


                            }
                            else if (strType == "Programmable AC Source")
                            {

                                // AC source entries store the model text instead of voltage
                                // values.
                                XElement xElement = new XElement("Data",
                                                                   new XElement("SourceType", strSource),
                                                                   new XElement("Type", strType),
                                                                   new XElement("ACSourceModel", strSourceModel),
                                                                   new XElement("CurrentSense", strCurr),
                                                                   new XElement("Pir", strPri),
                                                                   new XElement("Sec", strSec));


                                doc.Element("ExternalSource").Add(xElement);

                                doc.Save(extSourcePath);

                                lbExternalSources.Items.Insert(index, strSource);

                                btnOk.Enabled = true;
                            }
                            // Selecting the re-inserted name runs GetData, which reloads the
                            // fields from the saved file and re-enables the buttons through
                            // EnableControls.
                            lbExternalSources.SelectedItem = strSource;
                            // Ends the loop right after the element was replaced.
                            break;
                        }

                    }
                    else
                    {
                        // Shown when the selected entry is found in the file but the name box is
                        // empty.
                        MessageBox.Show(Properties.Resources.SourceMustHaveName, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);



                        return;
                    }


                }


            }

        }

        /// <summary>
        /// Saving the External Sources
        /// </summary>
        private void Save()
        {

            string appName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string subPath = System.IO.Path.Combine(appName, "External Source (AT Editor)");

            string extSourcePath = System.IO.Path.Combine(subPath, "ExternalSource.xml");

            // Adds a new Data element from the form fields after the same kind-specific checks
            // that Edit applies, then appends and selects its name in the list. Unlike Edit, any
            // name already in the list, including "None", is refused.
            if (txtSourceType.Text != "" && txtSourceType.Text != null)
            {
                bool ok = false;

                if (cbType.SelectedItem.ToString() == "Amplifier / Analog Control")
                {
                    if (txtSourceType.Text == "" ||
                                cbType.Text == "" ||
                                txtBaseType1.Text == "" ||

                                cmbCurrentSensing.Text == "" ||
                                txtPri.Text == "" || txtSec.Text == "")
                    {
                        MessageBox.Show(BranoRex.Properties.Resources.FillRequiredFields, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                    else
                    {

                        double dVGain = Convert.ToDouble(txtBaseType1.Text);

                        if (dVGain >= 1 && dVGain <= 1000)
                        {
                            ok = true;
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.VoltageGain1 + " 1 " + Properties.Resources.VoltageGain2 + " 1000.", "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return;
                        }

                    }
                }
                else if (cbType.SelectedItem.ToString() == "AT Output + Transformer")
                {
                    if (txtSourceType.Text == "" ||
                                cbType.Text == "" ||
                                txtBaseType1.Text == "" ||
                                cmbCurrentSensing.Text == "" ||
                                txtBaseType2.Text == "" ||
                                txtPri.Text == "" || txtSec.Text == "")
                    {
                        MessageBox.Show(Properties.Resources.FillRequiredFields, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                    else
                    {

                        double dPri = Convert.ToDouble(txtBaseType1.Text);

                        double dSec = Convert.ToDouble(txtBaseType2.Text);

                        if (dPri > 0 && dSec > 0)
                        {
                            ok = true;
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.NotLessOrEqual + " 0.", "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return;
                        }

                    }
                }

                else if (cbType.SelectedItem.ToString() == "Programmable AC Source")
                {

                    if (txtSourceType.Text == "" ||
                                cbType.Text == "" ||
                                cmbACSourceModel.Text == "" ||
                                cmbCurrentSensing.Text == "" ||
                                txtPri.Text == "" || txtSec.Text == "")
                    {
                        MessageBox.Show(Properties.Resources.FillRequiredFields, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                    else
                    {
                        ok = true;
                    }
                }

                // Reached only when the kind-specific checks passed, because each failing branch
                // returns.
                double dPriTurns = Convert.ToDouble(txtPri.Text);

                double dSecTurns = Convert.ToDouble(txtSec.Text);

                if (dPriTurns > 0 && dSecTurns > 0)
                {
                    ok = true;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.PriAndSec + " 1.", "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }

                string strSourceType = txtSourceType.Text;

                // The list holds "None" and every stored name, so a new entry may reuse neither.
                // The message is shown and ok blocks the write, but the method does not return
                // here.
                if (CheckDuplicates(strSourceType))
                {
                    ok = false;

                    MessageBox.Show(Properties.Resources.SourceTypeAlreadyExist, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (ok)
                {


                    // The file is loaded only after validation, so a rejected entry leaves it
                    // untouched.
                    XDocument doc = XDocument.Load(extSourcePath);

                    string source = txtSourceType.Text;

                    string type = cbType.Text;

                    string txtBase1 = txtBaseType1.Text;

                    string txtBase2 = txtBaseType2.Text;

                    string Curr = cmbCurrentSensing.Text;

                    string Pri = txtPri.Text;

                    string Sec = txtSec.Text;

                    string DCCoupled = chkDCCoupled.Checked.ToString();

                    string SourceModel = cmbACSourceModel.Text;

                    if (type == "Amplifier / Analog Control")
                    {

                        // Uses the same element layout as Edit, so GetData and Edit can read
                        // entries from either path.
                        XElement xElement = new XElement("Data",
                                                         new XElement("SourceType", source),
                                                         new XElement("Type", type),
                                                         new XElement("strtxtBaseType1", txtBase1),
                                                         new XElement("CurrentSense", Curr),
                                                         new XElement("Pir", Pri),
                                                         new XElement("Sec", Sec),
                                                         new XElement("DCCoupled", DCCoupled));


                        doc.Element("ExternalSource").Add(xElement);

                        doc.Save(extSourcePath);
                        // New names go to the end of both the file and the list, so their order
                        // matches until an Edit moves one.
                        lbExternalSources.Items.Add(source);
                        btnOk.Enabled = true;
                    }
                    else if (type == "AT Output + Transformer")
                    {

                        XElement xElement = new XElement("Data",
                                                           new XElement("SourceType", source),
                                                           new XElement("Type", type),
                                                           new XElement("strtxtBaseType1", txtBase1),
                                                           new XElement("strtxtBaseType2", txtBase2),
                                                           new XElement("CurrentSense", Curr),
                                                           new XElement("Pir", Pri),
                                                           new XElement("Sec", Sec));


                        doc.Element("ExternalSource").Add(xElement);

                        doc.Save(extSourcePath);

                        lbExternalSources.Items.Add(source);

                        btnOk.Enabled = true;


                    }

                    else if (type == "Programmable AC Source")
                    {
                        XElement xElement = new XElement("Data",
                                                           new XElement("SourceType", source),
                                                           new XElement("Type", type),
                                                           new XElement("ACSourceModel", SourceModel),
                                                           new XElement("CurrentSense", Curr),
                                                           new XElement("Pir", Pri),
                                                           new XElement("Sec", Sec));


                        doc.Element("ExternalSource").Add(xElement);

                        doc.Save(extSourcePath);

                        lbExternalSources.Items.Add(source);

                        btnOk.Enabled = true;
                    }

                    // Selecting the new name runs GetData, which reloads it from the file and
                    // turns Delete and OK on.
                    lbExternalSources.SelectedItem = source;
                }



            }
            else
            {

                // An empty name stops the save with a message, and the file is not opened.
                MessageBox.Show(Properties.Resources.SourceMustHaveName, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);


            }

        }

        /// <summary>
        /// Check Duplicates
        /// </summary>
        /// <param name="SourceType"></param>
        /// <returns></returns>
        private bool CheckDuplicates(string SourceType)
        {

            // Returns true when the exact name text is already an entry of the list box, which
            // holds "None" and every stored name. It checks the list, not the file. Any exception
            // is shown and counts as no duplicate.
            bool cdups = false;

            try
            {

                if (lbExternalSources.Items.Contains(SourceType))
                {
                    cdups = true;
                }

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());

            }

            return cdups;
        }

        /// <summary>
        /// Get Data From XML
        /// </summary>
        private void GetData()
        {

            // Fills the editing area from the selected list entry. It does nothing when the
            // selection is empty, as it is after ClearSelected.
            if (lbExternalSources.SelectedItem != null)

            {

                // The "None" entry has no file data, so every editing control is hidden, Save and
                // Delete are turned off and the ratio returns to 1 : 20. OK is left as it was, so
                // "None" can still be confirmed.
                if (lbExternalSources.SelectedItems.Contains("None"))
                {

                    txtSourceType.Text = "None";

                    txtSourceType.Enabled = false;

                    cbType.Visible = false;

                    lblBaseType.Visible = false;

                    txtBaseType1.Visible = false;

                    txtBaseType2.Visible = false;

                    lblATOutput.Visible = false;

                    lblBaseSelectType.Visible = false;

                    cmbCurrentSensing.Visible = false;

                    lblCurrentSense.Visible = false;

                    lblRatioPriSec.Visible = false;

                    lblPriSec.Visible = false;

                    txtPri.Visible = false;

                    txtSec.Visible = false;

                    btnSave.Enabled = false;

                    btnDelete.Enabled = false;

                    chkDCCoupled.Visible = false;

                    cmbACSourceModel.Visible = false;

                    this.InitPriSec();
                }
                else
                {

                    // Shows the common controls and enables Save, Delete and OK before the stored
                    // values are loaded.
                    this.EnableControls();

                    string appName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                    string subPath = System.IO.Path.Combine(appName, "External Source (AT Editor)");

                    string extSourcePath = System.IO.Path.Combine(subPath, "ExternalSource.xml");

                    XDocument doc = XDocument.Load(extSourcePath);


                    string sourceType = string.Empty;
                    string type = string.Empty;
                    string strtxtBaseType1 = string.Empty;
                    string strtxtBaseType2 = string.Empty;
                    string currentSense = string.Empty;
                    string pri = string.Empty;
                    string sec = string.Empty;
                    string strChkDCCoupled = chkDCCoupled.Checked.ToString();
                    string strACSourceModel = string.Empty;

                    // Walks the Data elements until SourceType equals the selected entry; the
                    // break keeps that element's values in the locals.
                    var extSources = doc.Descendants("Data");

                    foreach (var ext in extSources)
                    {

                        sourceType = (string)ext.Element("SourceType");

                        type = (string)ext.Element("Type");

                        strtxtBaseType1 = (string)ext.Element("strtxtBaseType1");

                        strtxtBaseType2 = (string)ext.Element("strtxtBaseType2");

                        currentSense = (string)ext.Element("CurrentSense");

                        pri = (string)ext.Element("Pir");

                        sec = (string)ext.Element("Sec");

                        strChkDCCoupled = (string)ext.Element("DCCoupled");
                        strACSourceModel = (string)ext.Element("ACSourceModel");

                        if (sourceType == lbExternalSources.SelectedItem.ToString())
                        {

                            break;

                        }


                    }

                    // The stored Type holds the cbType text, so it picks both which controls to
                    // fill and, through cbType.Text, which layout to use.
                    if (type == "Amplifier / Analog Control")
                    {
                        txtSourceType.Text = sourceType;
                        // Assigning cbType.Text may raise the type handler, which resets the ratio
                        // while _bEnable is true, so the ratio boxes are filled after it.
                        cbType.Text = type;
                        txtBaseType1.Text = strtxtBaseType1;
                        cmbCurrentSensing.Text = currentSense;
                        txtPri.Text = pri;
                        txtSec.Text = sec;
                        // The stored flag is "True" or "False" from bool.ToString. A missing
                        // element reads as null, which Convert.ToBoolean turns into false.
                        chkDCCoupled.Checked = Convert.ToBoolean(strChkDCCoupled);
                    }
                    else if (type == "AT Output + Transformer")
                    {
                        txtSourceType.Text = sourceType;
                        cbType.Text = type;
                        txtBaseType1.Text = strtxtBaseType1;
                        txtBaseType2.Text = strtxtBaseType2;
                        cmbCurrentSensing.Text = currentSense;
                        txtPri.Text = pri;
                        txtSec.Text = sec;
                    }

                    else if (type == "Programmable AC Source")
                    {

                        txtSourceType.Text = sourceType;
                        cbType.Text = type;
                        cmbACSourceModel.Text = strACSourceModel;
                        cmbCurrentSensing.Text = currentSense;
                        txtPri.Text = pri;
                        txtSec.Text = sec;
                    }
                    // From here on a type change keeps the loaded ratio. SelectedType is called
                    // directly because the handler does not fire when the stored type equals the
                    // current selection, and EnableControls leaves the kind-specific controls as
                    // they were.
                    _bEnable = false;
                    SelectedType();



                }
            }
        }

        /// <summary>
        /// Load Source Type Data
        /// </summary>
        private void LoadSourceTypeData()
        {

            // Shows the source held in Service.GlobalVariableService.ExternalSource when it has a
            // name. A None source gets the hidden layout; any other name is looked up in the file
            // and selected in the list. A null or empty name leaves the form as the constructor
            // set it.
            if (Service.GlobalVariableService.ExternalSource.SourceType != null && Service.GlobalVariableService.ExternalSource.SourceType != "")
            {
                if (Service.GlobalVariableService.ExternalSource.SourceType.Contains("None"))
                {
                    txtSourceType.Text = "None";

                    txtSourceType.Enabled = false;

                    cbType.Visible = false;

                    lblBaseType.Visible = false;

                    txtBaseType1.Visible = false;

                    txtBaseType2.Visible = false;

                    lblATOutput.Visible = false;

                    lblBaseSelectType.Visible = false;

                    cmbCurrentSensing.Visible = false;

                    lblCurrentSense.Visible = false;

                    lblRatioPriSec.Visible = false;

                    lblPriSec.Visible = false;

                    txtPri.Visible = false;

                    txtSec.Visible = false;

                    btnSave.Enabled = false;

                    btnDelete.Enabled = false;

                    chkDCCoupled.Visible = false;

                    cmbACSourceModel.Visible = false;

                    // Matches the None layout that GetData produces, so the form looks the same
                    // whether None came from the global source or from the list.
                    this.InitPriSec();
                }
                else
                {

                    // Loads the file at the same path as the other methods and searches it by the
                    // global source's name rather than by the list selection.
                    this.EnableControls();

                    string appName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                    string subPath = System.IO.Path.Combine(appName, "External Source (AT Editor)");

                    string extSourcePath = System.IO.Path.Combine(subPath, "ExternalSource.xml");

                    XDocument doc = XDocument.Load(extSourcePath);


                    string sourceType = string.Empty;
                    string type = string.Empty;
                    string strtxtBaseType1 = string.Empty;
                    string strtxtBaseType2 = string.Empty;
                    string currentSense = string.Empty;
                    string pri = string.Empty;
                    string sec = string.Empty;
                    string strChkDCCoupled = chkDCCoupled.Checked.ToString();
                    string strACSourceModel = string.Empty;

                    var extSources = doc.Descendants("Data");

                    foreach (var ext in extSources)
                    {

                        sourceType = (string)ext.Element("SourceType");

                        type = (string)ext.Element("Type");

                        strtxtBaseType1 = (string)ext.Element("strtxtBaseType1");

                        strtxtBaseType2 = (string)ext.Element("strtxtBaseType2");

                        currentSense = (string)ext.Element("CurrentSense");

                        pri = (string)ext.Element("Pir");

                        sec = (string)ext.Element("Sec");

                        strChkDCCoupled = (string)ext.Element("DCCoupled");
                        strACSourceModel = (string)ext.Element("ACSourceModel");
                        if (sourceType == Service.GlobalVariableService.ExternalSource.SourceType)
                        {

                            break;

                        }


                    }

                    // When the loop ends without a match, the locals hold the last element's
                    // values. Clearing type keeps those values out of the form, so only a matching
                    // entry is shown.
                    if (sourceType != Service.GlobalVariableService.ExternalSource.SourceType)
                    {
                        type = string.Empty;
                    }

                    if (type == "Amplifier / Analog Control")
                    {
                        txtSourceType.Text = sourceType;
                        cbType.Text = type;
                        txtBaseType1.Text = strtxtBaseType1;
                        cmbCurrentSensing.Text = currentSense;
                        txtPri.Text = pri;
                        txtSec.Text = sec;
                        chkDCCoupled.Checked = Convert.ToBoolean(strChkDCCoupled);
                    }
                    else if (type == "AT Output + Transformer")
                    {
                        txtSourceType.Text = sourceType;
                        cbType.Text = type;
                        txtBaseType1.Text = strtxtBaseType1;
                        txtBaseType2.Text = strtxtBaseType2;
                        cmbCurrentSensing.Text = currentSense;
                        txtPri.Text = pri;
                        txtSec.Text = sec;
                    }

                    else if (type == "Programmable AC Source")
                    {

                        txtSourceType.Text = sourceType;
                        cbType.Text = type;
                        cmbACSourceModel.Text = strACSourceModel;
                        cmbCurrentSensing.Text = currentSense;
                        txtPri.Text = pri;
                        txtSec.Text = sec;
                    }
                    // Cleared before selecting, so type changes raised while the list selection
                    // reloads the entry keep its ratio.
                    _bEnable = false;

                    // Selecting the name runs GetData, which reloads the same entry from the file
                    // and applies its layout through SelectedType. This method does not call
                    // SelectedType itself.
                    lbExternalSources.SelectedItem = Service.GlobalVariableService.ExternalSource.SourceType;
                }
            }

        }

        /// <summary>
        /// Reverses the None layout for the controls common to all kinds and enables Save, Delete
        /// and OK. txtBaseType2, lblATOutput, cmbACSourceModel and the DC coupled box are left to
        /// SelectedType.
        /// </summary>
        private void EnableControls()
        {

            txtSourceType.Enabled = true;

            cbType.Visible = true;

            lblBaseType.Visible = true;

            txtBaseType1.Visible = true;

            lblBaseSelectType.Visible = true;

            cmbCurrentSensing.Visible = true;

            lblCurrentSense.Visible = true;

            lblRatioPriSec.Visible = true;

            lblPriSec.Visible = true;

            txtPri.Visible = true;

            txtSec.Visible = true;

            btnSave.Enabled = true;

            btnDelete.Enabled = true;

            btnOk.Enabled = true;
        }

        private void lbExternalSources_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection change, including ones made in code, reloads the editing area.
            this.GetData();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching Service.GlobalVariableService, so the current source stays
            // as it was; changes already saved to the file remain.
            this.Close();
        }

        /// <summary>
        /// Delete button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Delete leaves the form as after New, with the ratio boxes empty. They are refilled
            // with 1 : 20, and type changes again reset them.
            this.Delete();
            InitPriSec();
            _bEnable = true;
        }

        /// <summary>
        /// Removes the file entry whose SourceType equals the selected list entry, saves the file,
        /// removes the list entry, then resets the form as New does. It needs a selection; only
        /// EnableControls turns the Delete button on, after a stored entry was selected.
        /// </summary>
        private void Delete()
        {

            string appName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string subPath = System.IO.Path.Combine(appName, "External Source (AT Editor)");

            string extSourcePath = System.IO.Path.Combine(subPath, "ExternalSource.xml");

            XDocument doc = XDocument.Load(extSourcePath);


            string sourceType = string.Empty;
            string type = string.Empty;
            string strtxtBaseType1 = string.Empty;
            string strtxtBaseType2 = string.Empty;
            string currentSense = string.Empty;
            string pri = string.Empty;
            string sec = string.Empty;
            string strChkDCCoupled = chkDCCoupled.Checked.ToString();
            string strACSourceModel = string.Empty;

            var extSources = doc.Descendants("Data");

            foreach (XElement ext in extSources)
            {

                sourceType = (string)ext.Element("SourceType");

                type = (string)ext.Element("Type");

                strtxtBaseType1 = (string)ext.Element("strtxtBaseType1");

                strtxtBaseType2 = (string)ext.Element("strtxtBaseType2");

                currentSense = (string)ext.Element("CurrentSense");

                pri = (string)ext.Element("Pir");

                sec = (string)ext.Element("Sec");

                strChkDCCoupled = (string)ext.Element("DCCoupled");
                strACSourceModel = (string)ext.Element("ACSourceModel");

                if (sourceType == lbExternalSources.SelectedItem.ToString())
                {
                    // The element is removed and the file saved before the list changes. The break
                    // after this block stops the enumeration of the modified tree.
                    ext.Remove();

                    doc.Save(extSourcePath);

                    // The selected index is the entry that just matched by name.
                    lbExternalSources.Items.RemoveAt(lbExternalSources.SelectedIndex);
                    this.ClearAllText();
                    // InitializeNew clears the selection and calls ClearAllText again, so the form
                    // ends ready for a new entry, with Delete and OK disabled.
                    this.InitializeNew();
                    break;

                }
            }

        }

        /// <summary>
        /// Empties the name, value and ratio boxes and resets both combo boxes and the DC coupled
        /// box to their defaults. Setting cbType can raise the type handler, which may refill the
        /// ratio, so the ratio boxes are emptied after it.
        /// </summary>
        private void ClearAllText()
        {
            txtSourceType.Text = "";

            cbType.SelectedItem = "Amplifier / Analog Control";

            txtBaseType1.Text = "";

            txtBaseType2.Text = "";

            cmbCurrentSensing.SelectedItem = "Current Sense";

            txtPri.Text = "";

            txtSec.Text = "";

            chkDCCoupled.Checked = false;
        }

        private void txtSourceType_KeyPress(object sender, KeyPressEventArgs e)
        {


        }

        /// <summary>
        /// Limits the value box to digits, control keys such as Backspace, and at most one decimal
        /// point; setting Handled drops the key. For example, with "1.5" in the box a second "." is
        /// dropped, while "15" still accepts one.
        /// </summary>
        private void txtTrimTolerance_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Check for non number characters

            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || (e.KeyChar == '.')))
            {

                e.Handled = true;

            }

            // Check for more than one decimal point
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The turns boxes accept only digits and control keys, so no sign or decimal point can be
        /// typed.
        /// </summary>
        private void txtPri_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Check for non number characters

            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
            {


                e.Handled = true;
            }
        }

        /// <summary>
        /// Uses the same rule as the primary turns box.
        /// </summary>
        private void txtSec_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Check for non number characters

            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
            {

                e.Handled = true;
            }
        }

        /// <summary>
        /// Adjusts the layout for the new kind. While _bEnable is true it also resets the ratio to
        /// 1 : 20; after an entry is loaded the flag is false, so the entry's ratio is kept.
        /// </summary>
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedType();
            if (_bEnable)
            {
                InitPriSec();
            }
        }

        /// <summary>
        /// Switches the labels and kind-specific controls for the selected kind without changing
        /// any values. It does nothing while cbType has no selection.
        /// </summary>
        private void SelectedType()
        {

            if (cbType.SelectedItem != null)
            {
                if (cbType.SelectedItem.ToString() == "Amplifier / Analog Control")
                {
                    lblBaseType.Text = "Voltage Gain";

                    lblBaseSelectType.Text = "Output Volts / Control Volts";

                    chkDCCoupled.Visible = true;

                    lblATOutput.Visible = false;

                    txtBaseType2.Visible = false;

                    cmbACSourceModel.Visible = false;
                }
                else if (cbType.SelectedItem.ToString() == "AT Output + Transformer")
                {
                    lblBaseType.Text = "Voltage or Turns Ratio";

                    // This label sits between the two value boxes, so for transformer entries it
                    // reads as the colon of the ratio.
                    lblBaseSelectType.Text = ":";

                    chkDCCoupled.Visible = false;

                    lblATOutput.Visible = true;

                    lblATOutput.Text = "AT Output : Interface AC input";

                    txtBaseType2.Visible = true;

                    cmbACSourceModel.Visible = false;
                }
                else if (cbType.SelectedItem.ToString() == "Programmable AC Source")
                {
                    // The model combo box occupies the same position as txtBaseType1 in the
                    // designer layout.
                    cmbACSourceModel.Visible = true;

                    txtBaseType2.Visible = false;

                    lblBaseType.Text = "AC Source Model";
                    lblBaseSelectType.Text = "";

                    chkDCCoupled.Visible = false;

                    lblATOutput.Visible = true;

                    lblATOutput.Text = "CT turns ratio";

                }
            }

        }

        /// <summary>
        /// Publishes the form's current field values, not the saved file entry, as the global
        /// external source, then closes the form. Each kind gets a type code, a fixed
        /// ManualTrimTolerance of "10", a CurrentTransformer of "C", and a current transformer
        /// ratio of Sec / Pri formatted with the current culture.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The flag is reset first and set again only for the transformer kind below.
            Service.GlobalVariableService.ChangeLimitSTRX_WATX = false;

            // Convert.ToString gives an empty string when nothing is selected, so only an explicit
            // "None" entry takes the else branch.
            if (Convert.ToString(lbExternalSources.SelectedItem) != "None")
            {
                if (cbType.SelectedItem.ToString() == "Amplifier / Analog Control")
                {
                    string sourceType = txtSourceType.Text;

                    string vGain = txtBaseType1.Text;

                    string strChkDCCoupled = chkDCCoupled.Checked.ToString();

                    string DCCoupled = string.Empty;

                    // bool.ToString gives "True" or "False", so this comparison maps a checked box
                    // to "1" and an unchecked one to "0", the codes the second constructor reads
                    // back.
                    if (strChkDCCoupled.ToUpper() == "TRUE")
                    {
                        DCCoupled = "1";
                    }
                    else
                    {
                        DCCoupled = "0";
                    }

                    double dPri = Convert.ToDouble(txtPri.Text);
                    double dSec = Convert.ToDouble(txtSec.Text);

                    // Only the ratio is kept: 1 : 20 gives "20" and 2 : 5 gives "2.5". This is
                    // double division, so a zero primary yields infinity rather than an exception.
                    double finalResult = (dSec / dPri);
                    string curCT = Convert.ToString(finalResult);

                    // The amplifier kind is code "1", and its transformer fields are set to "0"
                    // because this kind has none.
                    Service.GlobalVariableService.ExternalSource = new Model.ExternalSource.ExternSource
                    {
                        SourceType = sourceType,
                        Type = "1",
                        AmplifierVoltageGain = vGain,
                        TransformerPrimary = "0",
                        TransformerSecondary = "0",
                        ManualTrimTolerance = "10",
                        CurrentTransformer = "C",
                        CurrentTransformerTurnsRatio = curCT,
                        AmplifierDCCoupled = DCCoupled,
                    };

                    // For this kind the voltage gain is the entered gain itself.
                    Service.GlobalVariableService.ExternalSource.VoltageGain = vGain;
                }
                else if (cbType.SelectedItem.ToString() == "AT Output + Transformer")
                {
                    string sourceType = txtSourceType.Text;

                    string transformerPrimary = txtBaseType1.Text;

                    string transformerSecondary = txtBaseType2.Text;

                    double dPri = Convert.ToDouble(txtPri.Text);
                    double dSec = Convert.ToDouble(txtSec.Text);

                    double finalResult = (dSec / dPri);
                    string curCT = Convert.ToString(finalResult);

                    Service.GlobalVariableService.ExternalSource = new Model.ExternalSource.ExternSource
                    {
                        SourceType = sourceType,
                        Type = "2",
                        AmplifierVoltageGain = "0",
                        TransformerPrimary = transformerPrimary,
                        TransformerSecondary = transformerSecondary,
                        ManualTrimTolerance = "10",
                        CurrentTransformer = "C",
                        CurrentTransformerTurnsRatio = curCT,
                        AmplifierDCCoupled = "0",
                    };




                    double dTransformerPrimary = Convert.ToDouble(txtBaseType1.Text);
                    double dTransformerSecondary = Convert.ToDouble(txtBaseType2.Text);

                    // The voltage gain is the second value box over the first. For example, 10 :
                    // 120 gives "12" and 230 : 115 gives "0.5".
                    double result = (dTransformerSecondary / dTransformerPrimary);
                    string strResult = Convert.ToString(result);

                    Service.GlobalVariableService.ExternalSource.VoltageGain = strResult;
                    // Only this kind sets the flag, after the global source has been replaced.
                    Service.GlobalVariableService.ChangeLimitSTRX_WATX = true;

                }

                else if (cbType.SelectedItem.ToString() == "Programmable AC Source")
                {
                    string sourceType = txtSourceType.Text;
                    string acSourceModel = cmbACSourceModel.Text;

                    double dPri = Convert.ToDouble(txtPri.Text);
                    double dSec = Convert.ToDouble(txtSec.Text);

                    double finalResult = (dSec / dPri);
                    string curCT = Convert.ToString(finalResult);

                    string strDCCoupled = string.Empty;

                    // APT 6005 is the only listed model and maps to "0", which the second
                    // constructor maps back; any other text would leave the code empty.
                    switch (acSourceModel)
                    {
                        case "APT 6005":
                            strDCCoupled = "0";
                            break;
                    }

                    // Code "3" carries a 1 : 1 transformer and no amplifier gain.
                    Service.GlobalVariableService.ExternalSource = new Model.ExternalSource.ExternSource
                    {
                        SourceType = sourceType,
                        Type = "3",
                        AmplifierVoltageGain = "0",
                        TransformerPrimary = "1",
                        TransformerSecondary = "1",
                        ManualTrimTolerance = "10",
                        CurrentTransformer = "C",
                        CurrentTransformerTurnsRatio = curCT,
                        AmplifierDCCoupled = strDCCoupled,
                    };


                    // This kind publishes a voltage gain of "0".
                    Service.GlobalVariableService.ExternalSource.VoltageGain = "0";


                }
            }
            else
            {
                // A None choice publishes an object with only SourceType set to "None", which
                // LoadSourceTypeData recognises the next time the form opens.
                Service.GlobalVariableService.ExternalSource = new Model.ExternalSource.ExternSource
                {
                    SourceType = "None",
                };
            }

            this.Close();
        }

        /// <summary>
        /// Applies the same digit and single-decimal-point filter as txtBaseType1, here for the
        /// second value of the transformer ratio.
        /// </summary>
        private void txtBaseType2_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Check for non number characters

            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || (e.KeyChar == '.')))
            {

                e.Handled = true;

            }

            // Check for more than one decimal point
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }
    }
}

/*
 * Builds one row of compensation inputs per object in an ICompensationAny and later reads the rows
 * back into new CompensationObject instances. Initialize_ICompensation must run first, since it
 * fills the per-row arrays that read-back walks by index. A single _strDisLoadComp flag, set from
 * the first object and flipped by any row's check box, is stamped on every object read back, and
 * GetCompensation returns the same instance it was given.
 */
using Model.Enums;
using Model.TestType.Interface;
using Model.TestType.Implementation;
using Service;
using Service.Helper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BranoRex.TestType;

namespace BranoRex.UserControl
{
  #pragma warning disable CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.
  #pragma warning disable CS8600
  public partial class CompensationAnyUserControl : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Read-back takes each row's Range1 from here by index, so its object count must still match
    /// the rows built.
    /// </summary>
    public ICompensationAny CompensationAny { get; set; }
    /// <summary>
    /// Arrays indexed by row; a row has either a label2 entry or a chkBox entry, and the other
    /// stays null.
    /// </summary>
    public Panel[] gbCompensationOptions2;
    public RadioButton[] rbtnCompensationOptions;
    public TextBox[] textBox2;
    public Label[] label2;
    public CheckBox[] chkBox;
    /// <summary>
    /// One flag for the whole control, not per row: DisableLoadComp when load compensation is off,
    /// otherwise empty.
    /// </summary>
    private string _strDisLoadComp = string.Empty;
    public GroupBox gbCompensation;
    public Label lblNote;

    public CompensationAnyUserControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// CompensationObjects must be non-empty, since its first object decides the disabled state of
    /// every row.
    /// </summary>
    public void Initialize_ICompensation(ICompensationAny compensationAny, EnumTestType TestType)
    {
      string TestType1 = Convert.ToString(TestType);

      int length = compensationAny.CompensationObjects.Count;
      gbCompensationOptions2 = new Panel[length];
      rbtnCompensationOptions = new RadioButton[length];
      textBox2 = new TextBox[length];
      
      label2 = new Label[length];
      chkBox = new CheckBox[length];

      CompensationAny = compensationAny;
      gbCompensation.Text = CompensationAny.Label;
      lblNote.Text = CompensationAny.Note;

      var namesList = new List<string>();
      var longestString = String.Empty;

      // SURG sizes the first column by its longest label; other types start from "Load
      // Compensation", replaced below by the longest label unless the first object is disabled or
      // its first label is null. A disabled non-SURG first object keeps the placeholder, making
      // every row a check box row.
      if (TestType == EnumTestType.SURG)
      {
        namesList = CompensationAny.CompensationObjects.Select(x => x.Label).ToList();
        longestString = Common.GetLongestStringInList(namesList);
      } else
      {
        longestString = "Load Compensation";
      }

      if (CompensationAny.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
      {
        namesList = CompensationAny.CompensationObjects.Select(x => x.Label).ToList();
        if (namesList[0] != null)
        {
        longestString = Common.GetLongestStringInList(namesList);
        }
      }

      // The column width is measured by putting the text on a frmSizeEstimate label and reading
      // back its width.
      var lblUnderEstimate = new frmSizeEstimate();

      lblUnderEstimate.lblUnderEstimate.Text = longestString;

      int width = 0;
      if (longestString == "Load Compensation")
      {
        width = 120;
      } else
      {
        width = lblUnderEstimate.lblUnderEstimate.Size.Width;
      }

      // Left edge of the text box column; the option panel starts 86 further on. Example: width
      // 120 gives text boxes at x 140 and panels at x 226.
      int maxWidth = width + 20;

      for (int i = 0; i < length; i++)
      {
        // Check box rows all sit at the fixed point (15, 22), not stepped by row like labels, text
        // boxes and panels, which move down 25 pixels per row.
        if (CompensationAny.CompensationObjects[i].Label == "Load Compensation" || longestString == "Load Compensation")
        {
          chkBox[i] = new CheckBox();
          // The check box starts unchecked, and the rows are read back disabled, when the stored
          // object has load compensation disabled.
          if (CompensationAny.CompensationObjects[0].DisableLoadComp == "DisableLoadComp")
          {
            chkBox[i].Checked = false;
            _strDisLoadComp = "DisableLoadComp";
          } else
          {
            chkBox[i].Checked = true;
          }
          // Subscribed after Checked is set, so the initial state does not raise the handler and
          // reset the text box.
          chkBox[i].CheckedChanged += chkbox_CheckedChanged;
          chkBox[i].Text = longestString;
          chkBox[i].Location = new Point(15, 22);
          chkBox[i].Size = new Size(120, 17);
          gbCompensation.Controls.Add(chkBox[i]);
        } else
        {
          // On check box rows label2[i] stays null, so the object read back for that row gets the
          // check box's text as its Label.
          label2[i] = new Label();
          label2[i].AutoSize = true;
          label2[i].Location = new Point(15, 22 + i * 25);
          label2[i].Size = new Size(57, 13);
          label2[i].Text = CompensationAny.CompensationObjects[i].Label;
        }

        textBox2[i] = new TextBox();
        textBox2[i].Location = new Point(maxWidth, 19 + i * 25);
        textBox2[i].Size = new Size(77, 20);
        // Every row follows the first object's disabled state: disabled rows show an empty,
        // read-only box.
        if (CompensationAny.CompensationObjects[0].DisableLoadComp == "DisableLoadComp")
        {
          textBox2[i].Text = "";
          textBox2[i].Enabled = false;
        } else
          {
          textBox2[i].Text = CompensationAny.CompensationObjects[i].Value.ToString();
          textBox2[i].Enabled = true;
        }

        // SURG overrides the disabled state, always showing the stored value in an enabled box.
        if (TestType == EnumTestType.SURG)
        {
          textBox2[i].Text = CompensationAny.CompensationObjects[i].Value.ToString();
          textBox2[i].Enabled = true;
        }

        gbCompensationOptions2[i] = new Panel();
        gbCompensationOptions2[i].Location = new Point(maxWidth + 86, 9 + i * 25);
        gbCompensationOptions2[i].Size = new Size(235, 30);

        // Only check box rows and SURG rows get a unit label from UnitUsed.
        if (CompensationAny.CompensationObjects[i].Label == "Load Compensation" || longestString == "Load Compensation"
          || TestType == EnumTestType.SURG)
        {
          var label1 = new Label();
          label1.AutoSize = true;
          label1.Text = UnitUsed(TestType1);
          label1.Location = new Point(6, 13);
          label1.Size = new Size(75, 18);
          gbCompensationOptions2[i].Controls.Add(label1);
        }

        // Radio buttons are made only for two or more choices with a non-empty first one; a single
        // choice or an empty string leaves the panel without buttons.
        string[] arr = CompensationAny.CompensationObjects[i].Option.OptionChoices.Split(';');
        rbtnCompensationOptions = new RadioButton[arr.Length];
        if (arr.Length > 0 && arr[0] != "" && arr.Length > 1)
        {
          for (int j = 0; j < arr.Length; j++)
          {
            rbtnCompensationOptions[j] = new RadioButton();
            rbtnCompensationOptions[j].AutoSize = true;
            rbtnCompensationOptions[j].Text = arr[j];
            // Buttons step 45 pixels per index plus 12 per character the previous choice has
            // beyond three; for example "Hello;B" puts B at 6 + 45 + 24 = 75.
            int extraLen = 0;
            if (j != 0 && j != arr.Length)
            {
              extraLen = (arr[j - 1].Length > 3) ? ((arr[j - 1].Length - 3) * 12) : 0;
            }

            rbtnCompensationOptions[j].Location = new Point(6 + (j * 45 + extraLen), 13);
            rbtnCompensationOptions[j].Size = new Size(75, 18);
            // The stored OptionValue is preselected by exact text match; with no match no button
            // is checked.
            if (rbtnCompensationOptions[j].Text == CompensationAny.CompensationObjects[i].Option.OptionValue)
            {
              rbtnCompensationOptions[j].Checked = true;
            }
            gbCompensationOptions2[i].Controls.Add(rbtnCompensationOptions[j]);
            
            
          }
        }

        gbCompensation.Location = new Point(gbCompensation.Location.X, gbCompensation.Location.Y);
        gbCompensation.Controls.Add(gbCompensationOptions2[i]);
        gbCompensation.Controls.Add(textBox2[i]);
        gbCompensation.Controls.Add(label2[i]);

      }

    }
    public List<ICompensationObject> GetCompensationObjectsOptionsValue(EnumTestType TestType)
    {

      int length = label2.Length;
      List<ICompensationObject> compensationObjects = new List<ICompensationObject>();      
      for (int i = 0; i < length; i++)
      {
        CompensationObject compensationObject = new CompensationObject();
        // A null label2 entry marks a check box row, whose label is the check box text.
        if (label2[i] == null)
        {
          compensationObject.Label = chkBox[i].Text;
        }
        else
        {
          compensationObject.Label = label2[i].Text;
        }

        compensationObject.DisableLoadComp = _strDisLoadComp;

        // An empty box marks only this row disabled and leaves Value unset; otherwise float.Parse
        // uses the en-US culture pinned at startup, so "1.5" gives 1.5.
        if (textBox2[i].Text == "" || textBox2[i].Text == null)
        {
          compensationObject.DisableLoadComp = "DisableLoadComp";
        } else
        {
          compensationObject.Value = float.Parse(textBox2[i].Text);
        }
        // OptionValue is null when no radio button is checked; the choices are rejoined with
        // semicolons in panel order.
        var OptionValue = gbCompensationOptions2[i].Controls.OfType<RadioButton>().Where(radioButton => radioButton.Checked).Select(x => x.Text).FirstOrDefault();
        var arrOptionChoices = gbCompensationOptions2[i].Controls.OfType<RadioButton>().Select(x => x.Text).ToArray();
        var strOptionChoices = string.Join(";", arrOptionChoices);       
        compensationObject.Option.OptionChoices = strOptionChoices;
        compensationObject.Option.OptionValue = OptionValue;

        string TestType1 = Convert.ToString(TestType);

        // For enabled rows both choices and value are overwritten with the unit, so the radio
        // selection survives only on disabled rows. Example: test type C gives "pF" for both.
        if (compensationObject.DisableLoadComp != "DisableLoadComp")
        {
          compensationObject.Option.OptionChoices = UnitUsed(TestType1);
          compensationObject.Option.OptionValue = UnitUsed(TestType1);
        }

        compensationObject.Option.Range1 = CompensationAny.CompensationObjects[i].Option.Range1;

        // Range checking is skipped for disabled rows; it receives the row label, the stored
        // range, the unit and the parsed value.
        if (compensationObject.DisableLoadComp != "DisableLoadComp")
        {
          InputValidationService.ValidateInputRange(compensationObject.Label, CompensationAny.CompensationObjects[i].Option.Range1,
          compensationObject.Option.OptionValue, compensationObject.Value);
        }

        compensationObjects.Add(compensationObject);
      }
      return compensationObjects;
    }
    public ICompensationAny GetCompensation(EnumTestType TestType)
    {
      EnumTestType eTestType = TestType;
      CompensationAny.Label = gbCompensation.Text;
      CompensationAny.Note = lblNote.Text;
      CompensationAny.CompensationObjects = GetCompensationObjectsOptionsValue(eTestType);
      return CompensationAny;
    }
    /// <summary>
    /// Only the row of the check box that raised the event is affected. Re-enabling resets the value
    /// to "0".
    /// </summary>
    private void chkbox_CheckedChanged(object sender, EventArgs e)
    {
      // Only check boxes are subscribed, so the sender is always found in chkBox and idx is its
      // row.
      int idx = Array.IndexOf(chkBox, sender as CheckBox);
      if (chkBox[idx].Checked)
      {
        textBox2[idx].Enabled = true;
        textBox2[idx].Text = "0";
        // The shared flag follows the last toggle, so it is stamped on every row read back, not
        // just this one.
        _strDisLoadComp = string.Empty;
      } else
      {
        textBox2[idx].Enabled = false;
        textBox2[idx].Text = "";
        _strDisLoadComp = "DisableLoadComp";
      }
    }
    /// <summary>
    /// Maps an EnumTestType name to its unit text; unlisted names and unitless types give an empty
    /// string.
    /// </summary>
    private string UnitUsed(string TestType)
    {
      switch (TestType)
      {
        case "R":
          return "mOhm";
        case "R2":
          return "";
        case "LS":
          return "nH";
        case "LP":
          return "nH";
        case "L2":
          return "";
        case "LSB":
          return "nH";
        case "LPB":
          return "nH";
        case "LL":
          return "nH";
        case "Z":
          return "mOhm";
        case "ZB":
          return "mOhm";
        case "RLS":
          return "mOhm";
        case "RLP":
          return "mOhm";
        case "QL":
          return "";
        case "D":
          return "";
        case "ANGL":
          return "Degs";
        case "C":
          return "pF";
        case "C2":
          return "";
        case "TR":
          return "";
        case "TRL":
          return "";
        case "LVOC":
          return "mV";
        case "PHAS":
          return "Degs";
        case "ILOS":
          return "dB";
        case "RLOS":
          return "dB";
        case "LBAL":
          return "dB";
        case "GBAL":
          return "dB";
        case "RESP":
          return "dB";
        case "MAGI":
          return ("mA");
        case "VOC":
          return "mV";
        case "WATT":
          return ("mW");
        case "STRW":
          return ("W");
        case "ILK":
          return "mA";
        case "MAGX":
          return "mA";
        case "VOCX":
          return "mV";
        case "WATX":
          return "W";
        case "STRX":
          return "W";
        case "LSBX":
          return "nH";
        case "LPBX":
          return "nH";
        case "ZBX":
          return "mOhm";
        case "IR":
          return "MOhms";
        case "HPDC":
          return "uA";
        case "HPAC":
          return "mA";
        case "DCRT":
          return "V";
        case "ACRT":
          return "V";
        case "DCVB":
          return "V";
        case "ACVB":
          return "V";
        case "SURG":
          return "mVsec";
        case "MAGP":
          return "mA";
        case "VOCP":
          return "mV";
        case "WATP":
          return "W";
        case "STRP":
          return "W";
        case "PWRF":
          return "";
        case "VS":
          return "uVs";
        case "HPF":
          return "uA";
        case "IRF":
          return "MOhm";
        default:
          return "";
      }
    }

  }
}

using System;

namespace BranoRex
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Font
        private System.Drawing.Font SetFont()
        {
            return new System.Drawing.Font("Microsoft Sans Serif", (float)8.25, System.Drawing.FontStyle.Regular);
        }
        #endregion
        private double RealValue(string Value, string Unit)
        {
            if (Value != "")
            {
                double number = Convert.ToDouble(Value);
                if (Unit == "E")
                    return number * 1e18;
                else if (Unit == "P")
                    return number * 1e15;
                else if (Unit == "T")
                    return number * 1e12;
                else if (Unit == "G")
                    return number * 1e9;
                else if (Unit == "M")
                    return number * 1e6;
                else if (Unit == "k" || Unit == "K")
                    return number * 1e3;
                else if (Unit == "H" || Unit == "")
                    return number;
                else if (Unit == "m")
                    return number * 1e-3;
                else if (Unit == "u")
                    return number * 1e-6;
                else if (Unit == "n")
                    return number * 1e-9;
                else if (Unit == "p")
                    return number * 1e-12;
                else if (Unit == "f")
                    return number * 1e-15;
                else if (Unit == "a")
                    return number * 1e-18;
            }
            return 0;
        }
        public string GetAlphaStringOnly(string input)
        {
            string pattern = "[a-zA-Z]+";
            return System.Text.RegularExpressions.Regex.Match(input, pattern).ToString().Trim();
        }
        public float GetFloatNumberOnly(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return 0;
            }
            string pattern = @"-?\d+(\.\d+)?";
            input = input.Replace(",", "");
            var match = System.Text.RegularExpressions.Regex.Match(input, pattern);
            if (!match.Success)
            {
                return 0;
            }
            return float.Parse(match.ToString().Trim().Replace(",", ""), System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

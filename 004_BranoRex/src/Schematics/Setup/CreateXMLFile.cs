/*
 * Keeps a per-user XML store of external source entries in a fixed folder under the roaming
 * AppData path. CreateXML has to run first, because Save, Edit and CheckIfExistSourceType each
 * load that file with XDocument.Load, which throws if it is missing. Entries are Data elements
 * found by their SourceType text. Save appends one in a layout chosen by its type, Edit rewrites
 * the first entry with that name or replaces it through Save when its type changes, and
 * CheckIfExistSourceType reports whether a name is present. Nothing is cached between calls, so
 * each one reads the file afresh and saves the whole document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BranoRex.Schematics.Setup
{
    public class CreateXMLFile
    {

        /// <summary>
        /// Creates the folder and the file only when each is absent, so calling it again leaves
        /// existing entries untouched.
        /// </summary>
        public void CreateXML()
        {
            // Get the user's AppData folder path
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // Specify the subfolder you want to create
            string customFolderPath = Path.Combine(appDataFolder, "External Source (AT Editor)");

            string filePath = Path.Combine(customFolderPath, "ExternalSource.xml");

            // Check if the folder already exists, create if not
            if (!Directory.Exists(customFolderPath))
            {
                Directory.CreateDirectory(customFolderPath);
            }

            // Check if the file already exists, create if not
            if (!File.Exists(filePath))
            {
                // File.Create leaves an empty file, which XDocument.Load cannot parse. The stream
                // is closed before the StreamWriter reopens the path to write the empty
                // ExternalSource root that the other methods add to and search.
                using (FileStream fs = File.Create(filePath))
                {
                    fs.Close();
                }

                // Create the StreamWriter object, which writes to the file
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    // Write the text to the file
                    sw.Write("<ExternalSource></ExternalSource>");
                }
            }
        }


        /// <summary>
        /// Appends a new Data element without looking for an existing entry with the same
        /// SourceType, so two calls with one name leave two entries, and Edit and
        /// CheckIfExistSourceType act on the first. A Type other than "1", "2" or "3" is kept as
        /// given; if it matches none of the three labels, the file is loaded but nothing is
        /// written.
        /// </summary>
        public void Save(string SourceType, string Type, string AmplifierVoltageGain, string TransformerPrimary, string TransformerSecondary, string CurrentTransformerTurnsRatio, string AmplifierDCCoupled)
        {
            //Source Type
            if (Type == "1")
            {
                Type = "Amplifier / Analog Control";
            }
            else if (Type == "2")
            {
                Type = "AT Output + Transformer";
            }
            else if (Type == "3")
            {
                Type = "Programmable AC Source";
            }

            // AmplifierDCCoupled is not copied here because it is reassigned in place further
            // down, and its meaning depends on the type.
            string strSourceType = SourceType, strSourceType1 = Type, strAmplifierVoltageGain = AmplifierVoltageGain, strTransformerPrimary = TransformerPrimary, strTransformerSecondary = TransformerSecondary, strCurrentTransformerTurnsRatio = CurrentTransformerTurnsRatio;

            // Get the user's AppData folder path
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // Specify the subfolder you want to create
            string customFolderPath = Path.Combine(appDataFolder, "External Source (AT Editor)");

            string filePath = Path.Combine(customFolderPath, "ExternalSource.xml");

            double AmplifierVoltageGain1 = 0;
            if (strAmplifierVoltageGain != "")
            {
                AmplifierVoltageGain1 = Convert.ToDouble(strAmplifierVoltageGain);
            }
            else
            {
                AmplifierVoltageGain1 = 0;
            }



            // Throws if CreateXML has not created the file yet.
            XDocument xdoc = XDocument.Load(filePath);

            if (strSourceType1 == "Amplifier / Analog Control")
            {

                // Only "1" counts as DC coupled; anything else, including an empty string, is
                // stored as "False".
                if (AmplifierDCCoupled == "1")
                {
                    AmplifierDCCoupled = "True";
                }
                else
                {
                    AmplifierDCCoupled = "False";
                }
                string strAmplifierDCCoupled = AmplifierDCCoupled;

                // The gain is stored as the double's text, so "2.50" is written as "2.5" and an
                // empty gain as "0". Pir is always "1", and Sec holds the turns ratio text
                // unchanged.
                XElement newelement = new XElement("Data", new XElement("SourceType", strSourceType), new XElement("Type", strSourceType1), new XElement("strtxtBaseType1", AmplifierVoltageGain1),
             new XElement("CurrentSense", "Current Sense"), new XElement("Pir", "1"), new XElement("Sec", strCurrentTransformerTurnsRatio), new XElement("DCCoupled", strAmplifierDCCoupled));

                // Adds under the root element by name; if the root were named differently, Element
                // would return null and Add would throw.
                xdoc.Element("ExternalSource").Add(newelement);
                xdoc.Save(filePath);
            }

            else if (strSourceType1 == "AT Output + Transformer")
            {
                // The transformer windings are stored as raw text without parsing. This layout has
                // a second base element and no DCCoupled element.
                XElement newelement = new XElement("Data", new XElement("SourceType", strSourceType), new XElement("Type", strSourceType1), new XElement("strtxtBaseType1", strTransformerPrimary),
                   new XElement("strtxtBaseType2", strTransformerSecondary), new XElement("CurrentSense", "Current Sense"), new XElement("Pir", "1"), new XElement("Sec", strCurrentTransformerTurnsRatio));

                xdoc.Element("ExternalSource").Add(newelement);

                xdoc.Save(filePath);
            }

            else if (strSourceType1 == "Programmable AC Source")
            {
                string strACSourceModel = string.Empty;
                // The last argument is reused as a model selector for this type: "0" chooses the
                // one listed model, and any other value leaves ACSourceModel empty.
                switch (AmplifierDCCoupled)
                {
                    case "0":
                        strACSourceModel = "APT 6005";
                        break;
                    default:
                        break;
                }

                XElement newelement = new XElement("Data", new XElement("SourceType", strSourceType), new XElement("Type", strSourceType1), new XElement("ACSourceModel", strACSourceModel),
                    new XElement("CurrentSense", "Current Sense"), new XElement("Pir", "1"), new XElement("Sec", strCurrentTransformerTurnsRatio));

                xdoc.Element("ExternalSource").Add(newelement);
                xdoc.Save(filePath);
            }
        }


        /// <summary>
        /// Updates an existing entry found by its SourceType name; the name itself is never
        /// changed. If no entry carries the name, the file is not saved.
        /// </summary>
        public void Edit(string SourceType, string Type, string AmplifierVoltageGain, string TransformerPrimary, string TransformerSecondary, string CurrentTransformerTurnsRatio, string AmplifierDCCoupled)
        {
            //Source Type
            if (Type == "1")
            {
                Type = "Amplifier / Analog Control";
            }
            else if (Type == "2")
            {
                Type = "AT Output + Transformer";
            }
            else if (Type == "3")
            {
                Type = "Programmable AC Source";
            }

            string strSourceType = SourceType, strSourceType1 = Type, strAmplifierVoltageGain = AmplifierVoltageGain, strTransformerPrimary = TransformerPrimary, strTransformerSecondary = TransformerSecondary;

            // Get the user's AppData folder path
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // Specify the subfolder you want to create
            string customFolderPath = Path.Combine(appDataFolder, "External Source (AT Editor)");

            string filePath = Path.Combine(customFolderPath, "ExternalSource.xml");


            XDocument doc = XDocument.Load(filePath);

            //using LINQ select descendants, of the root node, which are the xml elements we want and store/add them in a variable
            IEnumerable<XElement> emps = doc.Descendants("Data"); //GIVE THE NAME OF PARENT TAG

            // An entry whose type changes is written anew, so its elements follow the layout of
            // the new type.
            XElement retyped = emps.FirstOrDefault(node => (string)node.Element("SourceType") == strSourceType && (string)node.Element("Type") != strSourceType1);
            // The entry is removed and the file saved before Save runs, because Save reloads the
            // file from disk. The rewritten entry ends up at the end of the root. Type already
            // holds the label here, and Save's code mapping passes a label through unchanged.
            if (retyped != null)
            {
                retyped.Remove();
                doc.Save(filePath);
                Save(SourceType, Type, AmplifierVoltageGain, TransformerPrimary, TransformerSecondary, CurrentTransformerTurnsRatio, AmplifierDCCoupled);
                return;
            }

            // variables
            string txtSourceType = string.Empty, Type1 = string.Empty, strtxtBaseType1 = string.Empty, strtxtBaseType2 = string.Empty, CurrentSense = string.Empty, Pir = string.Empty, Sec = string.Empty, strACSourceModel = string.Empty, strstrDCCoupled = string.Empty;

            // Goes through every Data element in document order. Entries of a type other than the
            // three labels are skipped, and the loop saves and stops at the first entry whose name
            // matches.
            foreach (XElement node in emps)
            {
                if ((string)node.Element("Type") == "Amplifier / Analog Control")
                {
                    string strAmplifierDCCoupled;
                    // Uses the same DC flag mapping as Save, so the stored text is either "True"
                    // or "False".
                    if (AmplifierDCCoupled == "1")
                    {
                        strAmplifierDCCoupled = "True";
                    }
                    else
                    {
                        strAmplifierDCCoupled = "False";
                    }

                    txtSourceType = (string)node.Element("SourceType");
                    Type1 = (string)node.Element("Type");
                    strtxtBaseType1 = (string)node.Element("strtxtBaseType1");
                    CurrentSense = (string)node.Element("CurrentSense");
                    // Pir is read so that the existing value can be written back unchanged.
                    Pir = (string)node.Element("Pir");
                    Sec = (string)node.Element("Sec");
                    strstrDCCoupled = (string)node.Element("DCCoupled");

                    // When the name matches, the entry is rewritten in its own layout; an
                    // entry whose type changes was written anew above.
                    if (txtSourceType == strSourceType)
                    {
                        (node.Element("SourceType")).Value = strSourceType;
                        (node.Element("Type")).Value = strSourceType1;
                        (node.Element("strtxtBaseType1")).Value = strAmplifierVoltageGain;
                        (node.Element("CurrentSense")).Value = "Current Sense";
                        (node.Element("Pir")).Value = Pir;
                        (node.Element("Sec")).Value = CurrentTransformerTurnsRatio;
                        (node.Element("DCCoupled")).Value = strAmplifierDCCoupled;
                        // Unlike Save, the gain written above is the raw argument text, not a
                        // parsed number. So "2.50" stays "2.50" and an empty gain stays empty
                        // instead of becoming "0".
                        doc.Save(filePath);
                        break;
                    }
                }
                else if ((string)node.Element("Type") == "AT Output + Transformer")
                {
                    // The values read from the entry are overwritten on each pass; only Pir is
                    // used afterwards.
                    txtSourceType = (string)node.Element("SourceType");
                    Type1 = (string)node.Element("Type");
                    strtxtBaseType1 = (string)node.Element("strtxtBaseType1");
                    strtxtBaseType2 = (string)node.Element("strtxtBaseType2");
                    CurrentSense = (string)node.Element("CurrentSense");
                    Pir = (string)node.Element("Pir");
                    Sec = (string)node.Element("Sec");

                    if (txtSourceType == strSourceType)
                    {
                        (node.Element("SourceType")).Value = strSourceType;
                        (node.Element("Type")).Value = strSourceType1;
                        (node.Element("strtxtBaseType1")).Value = strTransformerPrimary;
                        (node.Element("strtxtBaseType2")).Value = strTransformerSecondary;
                        (node.Element("CurrentSense")).Value = "Current Sense";
                        (node.Element("Pir")).Value = Pir;
                        (node.Element("Sec")).Value = CurrentTransformerTurnsRatio;
                        // Both windings and Sec are replaced with the argument text; CurrentSense
                        // is reset to its fixed label.
                        doc.Save(filePath);
                        break;
                    }
                }

                else if ((string)node.Element("Type") == "Programmable AC Source")
                {
                    string strACSourceModel1 = string.Empty;
                    // Uses the same selector as Save: "0" chooses the listed model, and any other
                    // value gives an empty model.
                    switch (AmplifierDCCoupled)
                    {
                        case "0":
                            strACSourceModel1 = "APT 6005";
                            break;
                        default:
                            break;
                    }

                    txtSourceType = (string)node.Element("SourceType");
                    Type1 = (string)node.Element("Type");
                    strACSourceModel = (string)node.Element("ACSourceModel");
                    CurrentSense = (string)node.Element("CurrentSense");
                    Pir = (string)node.Element("Pir");
                    Sec = (string)node.Element("Sec");

                    if (txtSourceType == strSourceType)
                    {
                        (node.Element("SourceType")).Value = strSourceType;
                        (node.Element("Type")).Value = strSourceType1;
                        (node.Element("ACSourceModel")).Value = strACSourceModel1;
                        (node.Element("CurrentSense")).Value = "Current Sense";
                        (node.Element("Pir")).Value = Pir;
                        (node.Element("Sec")).Value = CurrentTransformerTurnsRatio;
                        // The model is always rebuilt from the selector, so passing anything but
                        // "0" clears a model that was stored earlier.
                        doc.Save(filePath);
                        break;
                    }
                }
            }

        }


        /// <summary>
        /// Returns true as soon as any Data entry has this exact SourceType, and false for a store
        /// with no entries. It throws if the file has not been created.
        /// </summary>
        public bool CheckIfExistSourceType(string SourceType)
        {
            string strSourceType = SourceType;

            // Get the user's AppData folder path
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // Specify the subfolder you want to create
            string customFolderPath = Path.Combine(appDataFolder, "External Source (AT Editor)");

            string filePath = Path.Combine(customFolderPath, "ExternalSource.xml");

            XDocument doc = XDocument.Load(filePath);

            //using LINQ select descendants, of the root node, which are the xml elements we want and store/add them in a variable
            IEnumerable<XElement> emps = doc.Descendants("Data"); //GIVE THE NAME OF PARENT TAG

            // variables
            string txtSourceType = string.Empty;

            bool blnFound = false;

            foreach (XElement node in emps)
            {
                // An entry without a SourceType element casts to null, which never equals a
                // non-null name.
                txtSourceType = (string)node.Element("SourceType");

                // The string == operator compares ordinally, so names differing only in letter
                // case count as different.
                if (txtSourceType == strSourceType)
                {
                    blnFound = true;
                    break;
                }


            }

            return blnFound;


        }
    }
}

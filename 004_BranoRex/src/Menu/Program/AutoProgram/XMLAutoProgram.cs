/*
 * Reads per-part settings from the XML file at DIR.Dir, where each
 * AutoProgram/TransformerTypes/PartType element describes one part type through its attributes.
 * Every method loads and parses the whole file again on each call, so edits to the file show up on
 * the next call and a missing or malformed file throws from Load. Lookups compare the Name
 * attribute exactly and case-sensitively and stop at the first matching element; when none
 * matches, each lookup returns its default: an empty string, an empty list, 0 or false. A matched
 * element that lacks the requested attribute throws NullReferenceException, since the attribute
 * indexer gives null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Model.Enums;

namespace BranoRex.Menu.Program.AutoProgram
{
    public class XMLAutoProgram
    {
        /// <summary>
        /// Returns the Name of every PartType element in document order, duplicates included; one
        /// element without a Name attribute makes the whole call throw.
        /// </summary>
        public static List<string> PartType()
        {
            List<string> PartType = new List<string>();

            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            // The path starts at the root element, which must be named AutoProgram; with any other
            // root name nothing is selected and the list comes back empty.
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                PartType.Add(xmlnode.Attributes["Name"].InnerText);
            }
            #endregion
            return PartType;
        }



        /// <summary>
        /// Returns the named part's Message attribute with each literal backslash-r-backslash-n
        /// sequence turned into a real line break, so text stored as Line1\r\nLine2 comes back as
        /// two lines.
        /// </summary>
        public static string Message(string Name)
        {
            string message = string.Empty;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == Name)
                {
                    message = xmlnode.Attributes["Message"].InnerText.Replace("\\r\\n", "\r\n");
                    break;
                }
            }
            #endregion
            return message;
        }

        /// <summary>
        /// Returns partName itself when a PartType with that exact Name exists and an empty string
        /// otherwise, so it works as an existence check; "abc" does not find a part named "ABC".
        /// </summary>
        public static string PartName(string partName)
        {
            string message = string.Empty;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    message = xmlnode.Attributes["Name"].InnerText;
                    break;
                }
            }
            #endregion
            return message;
        }


        /// <summary>
        /// Turns the named part's comma-separated TestTypes attribute into EnumTestType values in
        /// the order written. Codes are upper-cased before matching, so "ls, Cty" gives LS then
        /// CTY; a code listed twice is added twice, and an unknown code such as "XYZ" is skipped
        /// without error.
        /// </summary>
        public static List<EnumTestType> TestType(string partName)
        {
            List<EnumTestType> TestTypes = new List<EnumTestType>();


            // Stays empty when no part matches; splitting "" yields one empty item, which matches
            // no case, so the result is an empty list.
            string TestType = string.Empty;

            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    TestType = xmlnode.Attributes["TestTypes"].InnerText;
                    break;
                }
            }
            #endregion

            // Each item is trimmed, so "R, LS" gives "R" and "LS". A trailing comma leaves an
            // empty item that matches no case and is skipped.
            string[] TestTypeList = TestType.TrimEnd().Split(',');
            for (int i = 0; i < TestTypeList.Length; i++)
            {
                string TestName = TestTypeList[i].Trim().ToUpper();

                // Each case maps a code to the enum member of the same name; a new code needs both
                // a case here and the member in EnumTestType, or it is skipped like any unknown
                // code.
                switch (TestName)
                {
                    case "CTY":
                        TestTypes.Add(EnumTestType.CTY);
                        break;

                    case "R":
                        TestTypes.Add(EnumTestType.R);
                        break;

                    case "R2":
                        TestTypes.Add(EnumTestType.R2);
                        break;

                    case "LS":
                        TestTypes.Add(EnumTestType.LS);
                        break;

                    case "LP":
                        TestTypes.Add(EnumTestType.LP);
                        break;

                    case "L2":
                        TestTypes.Add(EnumTestType.L2);
                        break;

                    case "LSB":
                        TestTypes.Add(EnumTestType.LSB);
                        break;

                    case "LPB":
                        TestTypes.Add(EnumTestType.LPB);
                        break;

                    case "LL":
                        TestTypes.Add(EnumTestType.LL);
                        break;

                    case "Z":
                        TestTypes.Add(EnumTestType.Z);
                        break;

                    case "ZB":
                        TestTypes.Add(EnumTestType.ZB);
                        break;

                    case "RLS":
                        TestTypes.Add(EnumTestType.RLS);
                        break;

                    case "RLP":
                        TestTypes.Add(EnumTestType.RLP);
                        break;

                    case "QL":
                        TestTypes.Add(EnumTestType.QL);
                        break;

                    case "D":
                        TestTypes.Add(EnumTestType.D);
                        break;

                    case "ANGL":
                        TestTypes.Add(EnumTestType.ANGL);
                        break;

                    case "C":
                        TestTypes.Add(EnumTestType.C);
                        break;

                    case "C2":
                        TestTypes.Add(EnumTestType.C2);
                        break;

                    case "TR":
                        TestTypes.Add(EnumTestType.TR);
                        break;

                    case "TRL":
                        TestTypes.Add(EnumTestType.TRL);
                        break;

                    case "LVOC":
                        TestTypes.Add(EnumTestType.LVOC);
                        break;

                    case "PHAS":
                        TestTypes.Add(EnumTestType.PHAS);
                        break;

                    case "ILOS":
                        TestTypes.Add(EnumTestType.ILOS);
                        break;

                    case "RLOS":
                        TestTypes.Add(EnumTestType.RLOS);
                        break;

                    case "LBAL":
                        TestTypes.Add(EnumTestType.LBAL);
                        break;

                    case "GBAL":
                        TestTypes.Add(EnumTestType.GBAL);
                        break;

                    case "RESP":
                        TestTypes.Add(EnumTestType.RESP);
                        break;

                    case "MAGI":
                        TestTypes.Add(EnumTestType.MAGI);
                        break;

                    case "VOC":
                        TestTypes.Add(EnumTestType.VOC);
                        break;

                    case "WATT":
                        TestTypes.Add(EnumTestType.WATT);
                        break;

                    case "STRW":
                        TestTypes.Add(EnumTestType.STRW);
                        break;

                    case "ILK":
                        TestTypes.Add(EnumTestType.ILK);
                        break;

                    // Magnetic Shield
                    case "MAGX":
                        TestTypes.Add(EnumTestType.MAGX);
                        break;

                    case "VOCX":
                        TestTypes.Add(EnumTestType.VOCX);
                        break;

                    case "WATX":
                        TestTypes.Add(EnumTestType.WATX);
                        break;

                    case "STRX":
                        TestTypes.Add(EnumTestType.STRX);
                        break;

                    case "LSBX":
                        TestTypes.Add(EnumTestType.LSBX);
                        break;

                    case "LPBX":
                        TestTypes.Add(EnumTestType.LPBX);
                        break;
                    case "ZBX":
                        TestTypes.Add(EnumTestType.ZBX);
                        break;

                    //HiPot Test
                    case "IR":
                        TestTypes.Add(EnumTestType.IR);
                        break;

                    case "HPDC":
                        TestTypes.Add(EnumTestType.HPDC);
                        break;

                    case "HPAC":
                        TestTypes.Add(EnumTestType.HPAC);
                        break;

                    case "SURG":
                        TestTypes.Add(EnumTestType.SURG);
                        break;



                    case "TRIM":
                        TestTypes.Add(EnumTestType.TRIM);
                        break;

                    case "OUT":
                        TestTypes.Add(EnumTestType.OUT);
                        break;


                    case "MAGP":
                        TestTypes.Add(EnumTestType.MAGP);
                        break;

                    case "VOCP":
                        TestTypes.Add(EnumTestType.VOCP);
                        break;

                    case "WATP":
                        TestTypes.Add(EnumTestType.WATP);
                        break;

                    case "STRP":
                        TestTypes.Add(EnumTestType.STRP);
                        break;

                    case "PWRF":
                        TestTypes.Add(EnumTestType.PWRF);
                        break;

                    case "WAIT":
                        TestTypes.Add(EnumTestType.WAIT);
                        break;

                    case "VS":
                        TestTypes.Add(EnumTestType.VS);
                        break;

                    case "HPF":
                        TestTypes.Add(EnumTestType.HPF);
                        break;

                    case "IRF":
                        TestTypes.Add(EnumTestType.IRF);
                        break;

                    case "CTM":
                        TestTypes.Add(EnumTestType.CTM);
                        break;

                    case "CTP":
                        TestTypes.Add(EnumTestType.CTP);
                        break;
                }
            }
            return TestTypes;
        }

        /// <summary>
        /// Returns the named part's Index attribute as an int. Convert.ToInt32 throws
        /// FormatException for text such as "two" and OverflowException beyond the int range, while
        /// an unknown part gives 0, the same as a part whose Index is "0".
        /// </summary>
        public static int GetIndex(string partName)
        {
            int index = 0;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    index = Convert.ToInt32(xmlnode.Attributes["Index"].InnerText);
                    break;
                }
            }
            #endregion
            return index;
        }

        /// <summary>
        /// Reads the UseTotalWinding flag of the named part. Only the text TRUE in any letter case
        /// gives true: "true" and "True" do, while "1", "yes" or " TRUE" with a leading space give
        /// false.
        /// </summary>
        public static bool UseTotalWinding(string partName)
        {
            bool use = false;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    if (xmlnode.Attributes["UseTotalWinding"].InnerText.ToUpper() == "TRUE")
                    {
                        use = true;
                    }
                    else
                    {
                        use = false;
                    }
                    break;
                }
            }
            #endregion
            return use;
        }


        /// <summary>
        /// Reads UseLowTerminal; a matched part without that attribute throws rather than giving
        /// false.
        /// </summary>
        public static bool UseLowTerminal(string partName)
        {
            bool use = false;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    if (xmlnode.Attributes["UseLowTerminal"].InnerText.ToUpper() == "TRUE")
                    {
                        use = true;
                    }
                    else
                    {
                        use = false;
                    }
                    break;
                }
            }
            #endregion
            return use;
        }

        /// <summary>
        /// Reads the attribute named IRCrossCore, which has no Use prefix although the method name
        /// does.
        /// </summary>
        public static bool UseIRCrossCore(string partName)
        {
            bool use = false;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    if (xmlnode.Attributes["IRCrossCore"].InnerText.ToUpper() == "TRUE")
                    {
                        use = true;
                    }
                    else
                    {
                        use = false;
                    }
                    break;
                }
            }
            #endregion
            return use;
        }

        /// <summary>
        /// Reads the HPxCSCRNorCORE attribute; an unknown part name gives false, the same result as
        /// an explicit FALSE.
        /// </summary>
        public static bool UseHPxCSCRNorCORE(string partName)
        {
            bool use = false;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    if (xmlnode.Attributes["HPxCSCRNorCORE"].InnerText.ToUpper() == "TRUE")
                    {
                        use = true;
                    }
                    else
                    {
                        use = false;
                    }
                    break;
                }
            }
            #endregion
            return use;
        }

        /// <summary>
        /// Reads UseMagiLowTerminal, a separate attribute from the one UseLowTerminal reads, so the
        /// two flags can differ for one part.
        /// </summary>
        public static bool UseMagiLowTerminal(string partName)
        {
            bool use = false;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    if (xmlnode.Attributes["UseMagiLowTerminal"].InnerText.ToUpper() == "TRUE")
                    {
                        use = true;
                    }
                    else
                    {
                        use = false;
                    }
                    break;
                }
            }
            #endregion
            return use;
        }

        /// <summary>
        /// Reads the SCRNorCOREAvailable attribute; like the other flag readers it reloads the
        /// file, so querying several flags for one part parses the file once per query.
        /// </summary>
        public static bool SCRNorCOREAvailable(string partName)
        {
            bool use = false;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    if (xmlnode.Attributes["SCRNorCOREAvailable"].InnerText.ToUpper() == "TRUE")
                    {
                        use = true;
                    }
                    else
                    {
                        use = false;
                    }
                    break;
                }
            }
            #endregion
            return use;
        }

        /// <summary>
        /// Reads UseLeftOrRightWinding; when two PartType elements share a name, only the first
        /// one's value counts because the loop breaks on the first match.
        /// </summary>
        public static bool UseLeftOrRightWinding(string partName)
        {
            bool use = false;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    if (xmlnode.Attributes["UseLeftOrRightWinding"].InnerText.ToUpper() == "TRUE")
                    {
                        use = true;
                    }
                    else
                    {
                        use = false;
                    }
                    break;
                }
            }
            #endregion
            return use;
        }


        /// <summary>
        /// Reads the UseCT attribute; the upper-cased text is compared with TRUE, so "True" and
        /// "tRUE" both give true.
        /// </summary>
        public static bool UseCT(string partName)
        {
            bool use = false;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    if (xmlnode.Attributes["UseCT"].InnerText.ToUpper() == "TRUE")
                    {
                        use = true;
                    }
                    else
                    {
                        use = false;
                    }
                    break;
                }
            }
            #endregion
            return use;
        }

        /// <summary>
        /// Reads UseLSSecondaryTerminal; false comes back both when the part is missing and when
        /// the text is anything but TRUE, so callers cannot tell those cases apart.
        /// </summary>
        public static bool UseLSSecondaryTerminal(string partName)
        {
            bool use = false;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    if (xmlnode.Attributes["UseLSSecondaryTerminal"].InnerText.ToUpper() == "TRUE")
                    {
                        use = true;
                    }
                    else
                    {
                        use = false;
                    }
                    break;
                }
            }
            #endregion
            return use;
        }

        /// <summary>
        /// Reads the FilterSchematicValidation attribute with the same TRUE test as the Use
        /// methods.
        /// </summary>
        public static bool FilterSchematicValidation(string partName)
        {
            bool use = false;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    if (xmlnode.Attributes["FilterSchematicValidation"].InnerText.ToUpper() == "TRUE")
                    {
                        use = true;
                    }
                    else
                    {
                        use = false;
                    }
                    break;
                }
            }
            #endregion
            return use;
        }

        /// <summary>
        /// Reads UseILKParameters independently of whether ILK appears in the part's TestTypes
        /// list.
        /// </summary>
        public static bool UseILKParameters(string partName)
        {
            bool use = false;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    if (xmlnode.Attributes["UseILKParameters"].InnerText.ToUpper() == "TRUE")
                    {
                        use = true;
                    }
                    else
                    {
                        use = false;
                    }
                    break;
                }
            }
            #endregion
            return use;
        }

        /// <summary>
        /// Reads UseFilterLS; as in every flag reader, use changes only inside the matching branch
        /// before the break, so an unmatched name returns the initial false.
        /// </summary>
        public static bool UseFilterLS(string partName)
        {
            bool use = false;
            #region XML
            XmlDocument SCpdf = new XmlDocument();
            SCpdf.Load(DIR.Dir);
            XmlNodeList xnList = SCpdf.SelectNodes("AutoProgram/TransformerTypes/PartType");

            foreach (XmlNode xmlnode in xnList)
            {
                if (xmlnode.Attributes["Name"].InnerText == partName)
                {
                    if (xmlnode.Attributes["UseFilterLS"].InnerText.ToUpper() == "TRUE")
                    {
                        use = true;
                    }
                    else
                    {
                        use = false;
                    }
                    break;
                }
            }
            #endregion
            return use;
        }
    }
}

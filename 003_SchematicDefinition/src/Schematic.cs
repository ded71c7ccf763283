/*
 * Holds an ordered list of schematic parts (windings, cores and screens) and applies the rules for
 * adding them. AddPart refuses a third core or a fifth screen, assigns cores and screens names
 * from fixed pools, and rejects terminal names already used on the opposite side. Parts are
 * numbered by list position, so the part at index i carries PartNumber i + 1. AddPart,
 * InsertPartNumber, RemovePartNumber and MovePart keep that pairing, while AddPartRename and
 * RemovePartNumberRename set or leave numbers as given. The type and side queries build fresh
 * arrays from the list on each call, and the validation helpers reuse the same per-side
 * terminal-name lookups that AddPart uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SchematicDefinition {
    /// <summary>
    /// A definition of the auto-generated schematic characteristics
    /// </summary>
    public class Schematic {
        /// <summary>
        /// Backing list whose order is the part order. Parts and the queries return new arrays
        /// built from it, so reordering a returned array doesn't touch the list, though the parts
        /// inside are the same objects.
        /// </summary>
        List<SchematicPart> _spParts;

        public Schematic() {
            // The capacity of 100 only presizes the list; it doesn't cap the count.
            _spParts = new List<SchematicPart>(100);
        }

        /// <summary>
        /// A reference to all the parts on the schematic
        /// </summary>
        public SchematicPart[] Parts { get { return _spParts.ToArray(); } }
        /// <summary>
        /// A reference to the nodes on the schematic
        /// </summary>
        public SchematicNode[] Nodes {
            get {
                // Flattens each part's nodes in list order; cores and screens contribute one node
                // each.
                List<SchematicNode> _list = new List<SchematicNode>();
                foreach (SchematicPart part in _spParts)
                    _list.AddRange(part.Nodes);
                return _list.ToArray();
            }
        }
        /// <summary>
        /// Shorthand for GetWindings()
        /// </summary>
        public SchematicWinding[] Windings { get { return GetWindings(); } }
        /// <summary>
        /// Shorthand for GetWindings(Left)
        /// </summary>
        public SchematicWinding[] LeftWindings { get { return GetWindings(CoreSide.Left); } }
        /// <summary>
        /// Shorthand for GetWindings(Right)
        /// </summary>
        public SchematicWinding[] RightWindings { get { return GetWindings(CoreSide.Right); } }
        /// <summary>
        /// Shorthand for GetScreens()
        /// </summary>
        public SchematicScreen[] Screens { get { return GetScreens(); } }
        /// <summary>
        /// Shorthand for GetScreens(Left)
        /// </summary>
        public SchematicScreen[] LeftScreens { get { return GetScreens(CoreSide.Left); } }
        /// <summary>
        /// Shorthand for GetScreens(Right)
        /// </summary>
        public SchematicScreen[] RightScreens { get { return GetScreens(CoreSide.Right); } }
        /// <summary>
        /// Shorthand for GetCores()
        /// </summary>
        public SchematicCore[] Cores { get { return GetCores(); } }
        /// <summary>
        /// Shorthand for GetCores(Left)
        /// </summary>
        public SchematicCore[] LeftCores { get { return GetCores(CoreSide.Left); } }
        /// <summary>
        /// Shorthand for GetCores(Right)
        /// </summary>
        public SchematicCore[] RightCores { get { return GetCores(CoreSide.Right); } }

        /// <summary>
        /// The number of parts on the schematic
        /// </summary>
        public byte PartCount { get { return (byte)_spParts.Count; } }

        /// <summary>
        /// Restores the index-to-number pairing after a removal: index 0 becomes 1, index 1 becomes
        /// 2, and so on.
        /// </summary>
        private void RenumberParts() {
            for (byte i = 0; i < PartCount; i++)
                _spParts[i].PartNumber = (byte)(i + 1);
        }

        /// <summary>
        /// Appends a part. Cores and screens are normalized first: their side may be flipped and
        /// their name replaced, so the object passed in can be altered even if a later check
        /// throws. Windings skip that step. Both terminal-name rules then run, and only if they
        /// pass is the part numbered and added.
        /// </summary>
        public void AddPart(SchematicPart NewPart) {
            // Check GetCores(), GetScreens() are okay
            if (NewPart.GetType() == typeof(SchematicWinding)) { }
            else if (NewPart.GetType() == typeof(SchematicCore)) {
                // Zero or one existing core allows the add; two or more throws CoreCount.
                switch (GetCores().Length)
                {
                    case 0:
                    case 1:
                        // If the requested side already has a core, the new one moves to the other
                        // side. Example: CORE1 exists on the left and a new Left core arrives. Its
                        // side becomes Right, the available names are just CORE2, and since CORE1
                        // isn't among them the name is replaced with CORE2.
                        if (!(GetCores(NewPart.CoreSide).Length < 1))
                            NewPart.CoreSide = OpposingCoreSide(NewPart.CoreSide);
                        string[] _cnames = GetAvailableCoreNames();
                        if (!_cnames.Contains(NewPart.TerminalNames[0]))
                            NewPart.TerminalNames = new string[] { _cnames[0] };
                        break;
                    default:
                        throw new SchematicException(SchematicExceptionType.CoreCount);
                }
            }
            else if (NewPart.GetType() == typeof(SchematicScreen)) {
                // Up to three existing screens allows another; four or more throws ScreenCount.
                switch (GetScreens().Length)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        // A side already holding two screens sends the new one across; with at
                        // most three screens in total here, the other side then holds at most one.
                        if (!(GetScreens(NewPart.CoreSide).Length < 2))
                            NewPart.CoreSide = OpposingCoreSide(NewPart.CoreSide);
                        // Only the first name is compared; a taken name is replaced by the lowest
                        // free one, e.g. SCRN1 and SCRN2 in use gives SCRN3.
                        string[] _names = GetAvailableScreenNames();
                        if (!_names.Contains(NewPart.TerminalNames[0]))
                            NewPart.TerminalNames = new string[] { _names[0] };
                        break;
                    default:
                        throw new SchematicException(SchematicExceptionType.ScreenCount);
                }
            }
            // Check that new winding terminal names are not on opposite side
            string[] _strOppositeSide = GetTerminalNames(OpposingCoreSide(NewPart.CoreSide));
            // A single name shared with the opposite side rejects the part.
            foreach (string str in NewPart.TerminalNames)
                if (_strOppositeSide.Contains(str))
                    throw new SchematicException(SchematicExceptionType.TerminalNameSideConflict);
            // Check that new winding terminal names differ from set
            string[] _strSameSide = GetTerminalNames(NewPart.CoreSide);
            // Starts false and ORs in each name, so the part passes when at least one of its names
            // is new on its side. A winding with H1 already used but X1 unused passes, while one
            // whose names are all taken throws; a part with no names also throws.
            bool _bUnique = false;
            foreach (string str in NewPart.TerminalNames)
                _bUnique |= !(_strSameSide.Contains(str));
            if (!_bUnique)
                throw new SchematicException(SchematicExceptionType.NoUniqueTerminalNames);
            // Add the part
            NewPart.PartNumber = (byte)(PartCount + 1);
            // Numbered PartCount + 1 just before appending, so the new part's number equals its
            // index plus one.
            _spParts.Add(NewPart);
        }
        /// <summary>
        /// Runs AddPart's name rules without adding anything and reports through the return value.
        /// True means some exception was thrown and its message was shown in a Windows Forms
        /// message box; false means the names passed.
        /// </summary>
        public bool CheckTerminalNames(SchematicPart NewPart, bool bt1, bool bt2) {
            bool bRetval = false;
            try
            {
                // Check that new winding terminal names are not on opposite side
                string[] _strOppositeSide = GetTerminalNames(OpposingCoreSide(NewPart.CoreSide));
                foreach (string str in NewPart.TerminalNames)
                    if (_strOppositeSide.Contains(str))
                        throw new SchematicException(SchematicExceptionType.TerminalNameSideConflict);
                // Check that new winding terminal names differ from set
                string[] _strSameSide = GetTerminalNames(NewPart.CoreSide);
                bool _bUnique = false;
                // If either bt1 or bt2 is true, the same-side check is skipped. When both are
                // false, it fails only if the first two names both already exist on that side; a
                // part with fewer than two names makes the index access throw, which is reported
                // like any other failure.
                if (bt1 & bt2)
                    _bUnique = true;
                else if (!bt1 & bt2)
                    _bUnique = true;
                else if (bt1 & !bt2)
                    _bUnique = true;
                else
                    if (_strSameSide.Contains(NewPart.TerminalNames[0]) &&
                        _strSameSide.Contains(NewPart.TerminalNames[1]))
                        _bUnique = false;
                    else
                        _bUnique = true;

                        
                if (!_bUnique)
                    throw new SchematicException(SchematicExceptionType.NoUniqueTerminalNames);
                bRetval = false;
            }
            catch (Exception err)
            {
                bRetval = true;
                System.Windows.Forms.MessageBox.Show(err.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK);
            }
            return bRetval;
        }

        /// <summary>
        /// Applies the same validation as AddPart, but keeps the number passed in and then sorts
        /// the list by PartNumber, so list order follows part numbers. Other parts keep their
        /// numbers, so the index-plus-one pairing holds afterwards only if RenamePartNumber fills a
        /// gap, such as one left by RemovePartNumberRename.
        /// </summary>
        public void AddPartRename(SchematicPart NewPart, bool Rename, byte RenamePartNumber) {
            // Check GetCores(), GetScreens() are okay
            if (NewPart.GetType() == typeof(SchematicWinding)) { }
            else if (NewPart.GetType() == typeof(SchematicCore)) {
                switch (GetCores().Length) {
                    case 0:
                    case 1:
                        if (!(GetCores(NewPart.CoreSide).Length < 1))
                            NewPart.CoreSide = OpposingCoreSide(NewPart.CoreSide);
                        string[] _cnames = GetAvailableCoreNames();
                        if (!_cnames.Contains(NewPart.TerminalNames[0]))
                            NewPart.TerminalNames = new string[] { _cnames[0] };
                        break;
                    default:
                        throw new SchematicException(SchematicExceptionType.CoreCount);
                }
            }
            else if (NewPart.GetType() == typeof(SchematicScreen)) {
                switch (GetScreens().Length) {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        if (!(GetScreens(NewPart.CoreSide).Length < 2))
                            NewPart.CoreSide = OpposingCoreSide(NewPart.CoreSide);
                        string[] _names = GetAvailableScreenNames();
                        if (!_names.Contains(NewPart.TerminalNames[0]))
                            NewPart.TerminalNames = new string[] { _names[0] };
                        break;
                    default:
                        throw new SchematicException(SchematicExceptionType.ScreenCount);
                }
            }
            // Check that new winding terminal names are not on opposite side
            string[] _strOppositeSide = GetTerminalNames(OpposingCoreSide(NewPart.CoreSide));
            foreach (string str in NewPart.TerminalNames)
                if (_strOppositeSide.Contains(str))
                    throw new SchematicException(SchematicExceptionType.TerminalNameSideConflict);
            // Check that new winding terminal names differ from set
            string[] _strSameSide = GetTerminalNames(NewPart.CoreSide);
            bool _bUnique = false;
            foreach (string str in NewPart.TerminalNames)
                _bUnique |= !(_strSameSide.Contains(str));
            if (!_bUnique)
                throw new SchematicException(SchematicExceptionType.NoUniqueTerminalNames);
            // Add the part
            NewPart.PartNumber = RenamePartNumber;
            _spParts.Add(NewPart);
            _spParts.Sort(delegate (SchematicPart a, SchematicPart b)
            {
                // The byte operands are promoted to int, so the difference can't wrap; a negative
                // result sorts a first.
                return a.PartNumber - b.PartNumber;
            });
        }
        /// <summary>
        /// Treats CORE1 and CORE2 as free until an existing core uses the name, then returns the
        /// free names in ascending order. Example: one core named CORE2 gives [CORE1]; two cores
        /// give an empty array. A core with any other name throws CoreName.
        /// </summary>
        private string[] GetAvailableCoreNames() {
            SchematicCore[] _cores = GetCores();
            bool[] _bExists = new bool[] { true, true };
            List<string> _strNames = new List<string>(2);
            // Disable the names that exist in the schematic
            foreach (SchematicCore core in _cores) {
                switch (core.TerminalNames[0]) {
                    case "CORE1":
                        _bExists[0] = false;
                        break;
                    case "CORE2":
                        _bExists[1] = false;
                        break;
                    default:
                        throw new SchematicException(SchematicExceptionType.CoreName);
                }
            }
            for (int i = 0; i < _bExists.Length; i++)
                if (_bExists[i])
                    _strNames.Add("CORE" + (i + 1).ToString());
            return _strNames.ToArray();
        }
        /// <summary>
        /// Uses the same scheme over SCRN1 to SCRN4: with SCRN1 and SCRN3 in use it returns [SCRN2,
        /// SCRN4]. Any other screen name throws ScreenName.
        /// </summary>
        public string[] GetAvailableScreenNames() {
            SchematicScreen[] _screens = GetScreens();
            bool[] _bExists = new bool[] { true, true, true, true };
            List<string> _strNames = new List<string>(2);
            // Disable the names that exist in the schematic
            foreach (SchematicScreen screen in _screens) {
                switch (screen.TerminalNames[0]) {
                    case "SCRN1":
                        _bExists[0] = false;
                        break;
                    case "SCRN2":
                        _bExists[1] = false;
                        break;
                    case "SCRN3":
                        _bExists[2] = false;
                        break;
                    case "SCRN4":
                        _bExists[3] = false;
                        break;
                    default:
                        throw new SchematicException(SchematicExceptionType.ScreenName);
                }
            }
            for (int i = 0; i < _bExists.Length; i++)
                if (_bExists[i])
                    _strNames.Add("SCRN" + (i + 1).ToString());
            return _strNames.ToArray();
        }

        /// <summary>
        /// Always proposes CORE1 with node 0; AddPart swaps in CORE2 if CORE1 is taken and may flip
        /// the side, so the given side is only a preference.
        /// </summary>
        public void AddCore(CoreSide PreferedCoreSide) {
            AddPart(new SchematicCore(PreferedCoreSide, (byte)(PartCount + 1), "CORE1", 0));
        }
        /// <summary>
        /// Proposes SCRN1 on node 0; AddPart then picks the free name and may change the side.
        /// </summary>
        public void AddScreen(CoreSide PreferedCoreSide) {
            AddPart(new SchematicScreen(PreferedCoreSide, (byte)(PartCount + 1), "SCRN1", 0));
        }
        public void AddScreen(CoreSide PreferedCoreSide, byte Node) {
            AddPart(new SchematicScreen(PreferedCoreSide, (byte)(PartCount + 1), "SCRN1", 0));
        }
        /// <summary>
        /// Both winding ends get the same side and the next part number; AddPart's name checks
        /// decide whether the winding is accepted.
        /// </summary>
        public void AddWinding(CoreSide Side, string HighTerminalName, string LowTerminalName) {
            AddPart(new SchematicWinding(
                new SchematicNode(Side, (byte)(PartCount + 1), HighTerminalName, 0),
                new SchematicNode(Side, (byte)(PartCount + 1), LowTerminalName, 0)));
        }
        /// <summary>
        /// Shifts the numbers of the parts from index NewPartNumber - 1 onward up by one, then
        /// inserts at that index. Example: with parts 1 to 3 and NewPartNumber 2, old parts 2 and 3
        /// become 3 and 4, and the new part becomes 2. Valid numbers run from 1 to PartCount + 1,
        /// and no core, screen or name checks run here.
        /// </summary>
        public void InsertPartNumber(byte NewPartNumber, SchematicPart NewPart) {
            for (byte i = (byte)(NewPartNumber - 1); i < PartCount; i++)
                _spParts[i].PartNumber = (byte)(i + 2);
            NewPart.PartNumber = NewPartNumber;
            _spParts.Insert(NewPartNumber - 1, NewPart);
        }
        /// <summary>
        /// Treats the number minus one as the index, which holds only while the pairing is intact;
        /// the renumbering afterwards closes the gap.
        /// </summary>
        public void RemovePartNumber(byte PartNumberToRemove) {
            _spParts.RemoveAt(PartNumberToRemove - 1);
            RenumberParts();
        }

        /// <summary>
        /// Removes by index without renumbering, so later parts keep their old numbers and a gap
        /// remains.
        /// </summary>
        public void RemovePartNumberRename(byte PartNumberToRemove) {
            _spParts.RemoveAt(PartNumberToRemove - 1);
        }
        /// <summary>
        /// Removes the part, which renumbers the rest, and reinserts it against the shortened list.
        /// Example: with A, B, C, D numbered 1 to 4, moving 1 to 3 first makes B, C, D 1 to 3; A is
        /// then inserted as 3 and D becomes 4.
        /// </summary>
        public void MovePart(byte PartNumber, byte NewPartNumber) {
            SchematicPart _part = _spParts[PartNumber - 1];
            RemovePartNumber(PartNumber);
            InsertPartNumber(NewPartNumber, _part);
        }

        private SchematicPart[] GetParts() {
            return _spParts.ToArray();
        }
        private SchematicPart[] GetParts(CoreSide Side) {
            // Filters by each part's CoreSide; for cores and screens, that is the side of their
            // single node.
            List<SchematicPart> _retval = new List<SchematicPart>(100);
            foreach (SchematicPart part in _spParts)
                if (part.CoreSide == Side)
                    _retval.Add(part);
            return _retval.ToArray();
        }
        private SchematicWinding[] GetWindings() {
            List<SchematicWinding> _retval = new List<SchematicWinding>(100);
            // Uses exact GetType equality, so only parts whose runtime type is exactly
            // SchematicWinding match, not subclasses; the core and screen queries below work the
            // same way.
            foreach (SchematicPart part in _spParts)
                if (part.GetType() == typeof(SchematicWinding))
                    _retval.Add((SchematicWinding)part);
            return _retval.ToArray();
        }
        private SchematicWinding[] GetWindings(CoreSide Side) {
            List<SchematicWinding> _retval = new List<SchematicWinding>(100);
            foreach (SchematicPart part in _spParts)
                if (part.GetType() == typeof(SchematicWinding))
                    if (part.CoreSide == Side)
                        _retval.Add((SchematicWinding)part);
            return _retval.ToArray();
        }
        private SchematicCore[] GetCores() {
            List<SchematicCore> _retval = new List<SchematicCore>(2);
            foreach (SchematicPart part in _spParts)
                if (part.GetType() == typeof(SchematicCore))
                    _retval.Add((SchematicCore)part);
            return _retval.ToArray();
        }
        private SchematicCore[] GetCores(CoreSide Side) {
            List<SchematicCore> _retval = new List<SchematicCore>(1);
            foreach (SchematicPart part in _spParts)
                if (part.GetType() == typeof(SchematicCore))
                    if (part.CoreSide == Side)
                        _retval.Add((SchematicCore)part);
            return _retval.ToArray();
        }
        private SchematicScreen[] GetScreens() {
            List<SchematicScreen> _retval = new List<SchematicScreen>(4);
            foreach (SchematicPart part in _spParts)
                if (part.GetType() == typeof(SchematicScreen))
                    _retval.Add((SchematicScreen)part);
            return _retval.ToArray();
        }
        private SchematicScreen[] GetScreens(CoreSide Side) {
            List<SchematicScreen> _retval = new List<SchematicScreen>(2);
            foreach (SchematicPart part in _spParts)
                if (part.GetType() == typeof(SchematicScreen))
                    if (part.CoreSide == Side)
                        _retval.Add((SchematicScreen)part);
            return _retval.ToArray();
        }
        /// <summary>
        /// Any value other than Left or Right throws UnknownCoreSide, so every method that passes a
        /// side through here inherits that check.
        /// </summary>
        private static CoreSide OpposingCoreSide(CoreSide Side) {
            switch (Side)
            {
                case CoreSide.Right:
                    return CoreSide.Left;
                case CoreSide.Left:
                    return CoreSide.Right;
                default:
                    throw new SchematicException(SchematicExceptionType.UnknownCoreSide); 
            }
        }
        private string[] GetTerminalNames() {
            List<string> _list = new List<string>(200);
            foreach (SchematicPart part in GetParts()) {
                foreach (string name in part.TerminalNames) {
                    if (!_list.Contains(name))
                        _list.Add(name);
                }
            }
            return _list.ToArray();
        }
        /// <summary>
        /// Collects distinct names, in first-seen order, from parts on one side only. Comparison is
        /// case-sensitive, and names are already uppercased by the node's Name setter.
        /// </summary>
        private string[] GetTerminalNames(CoreSide Side) {
            List<string> _list = new List<string>(200);
            foreach (SchematicPart part in GetParts(Side)) {
                foreach (string name in part.TerminalNames) {
                    if (!_list.Contains(name))
                        _list.Add(name);
                }
            }
            return _list.ToArray();
        }

        /// <summary>
        /// A non-throwing form of AddPart's winding checks: each rule is ANDed into the result, so
        /// any failure gives false. The same-side rule fails only when both names already exist; H1
        /// taken and X1 free still passes. An unknown side still throws from OpposingCoreSide.
        /// </summary>
        public bool ValidateNewWindingTerminalNames(CoreSide Side, string HighTerminal, string LowTerminal)
        {
            bool bRetval = true;
            string[] strLocalNames = GetTerminalNames(Side);
            string[] strOtherNames = GetTerminalNames(OpposingCoreSide(Side));
            // Check that new winding terminal names validate as winding terminal names
            bRetval &= SchematicWinding.ValidateTerminalNames(HighTerminal, LowTerminal);
            // Check that new winding terminal names are not on opposite side
            bRetval &= !(strOtherNames.Contains(HighTerminal));
            bRetval &= !(strOtherNames.Contains(LowTerminal));
            // Check that new winding terminal names differ from set
            bool S_Hi = strLocalNames.Contains(HighTerminal);
            bool S_Lo = strLocalNames.Contains(LowTerminal);
            bRetval &= !(S_Hi & S_Lo);
            return bRetval;
        }
    }
}

/*
 * Keeps the diagnostic test list and its error-color entries in step, saves the test program to an
 * .atp file, and switches panel layout. Deleting a diagnostic item removes it from both the list
 * box and GlobalVariableService.TestTakenListDiagnostic. It then works out the item's position
 * across the general, audit and diagnostic lists, so the matching error-color entry can be dropped
 * and later entries renumbered. Saving maps the form into _testProgramService, writes its output
 * and records the saved path in GlobalVariableService.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Service;
using Model;
using System.IO.Ports;
using System.IO;
using System.Xml.Serialization;
using SchematicDraw;
using Newtonsoft.Json;

namespace BranoRex
{
	public partial class frmTestProgram : Form
	{
		private void lbxTestsTakenDiagnostic_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete) // only delete the selected item if in range
			{
				if (lbxTestsTakenDiagnostic.SelectedIndex >= 0)
				{
					// Captured before the list box item is removed, because removal changes
					// SelectedIndex.
					int TestNumberInTestProgram = lbxTestsTakenDiagnostic.SelectedIndex;
					GlobalVariableService.TestTakenListDiagnostic.RemoveAt(lbxTestsTakenDiagnostic.SelectedIndex);
					lbxTestsTakenDiagnostic.Items.Remove(lbxTestsTakenDiagnostic.SelectedItem);
					OwnerObjectTestProgram.UnsaveChanges();

					// General and audit tests come first in the program. A diagnostic item at
					// index 2, with 3 general and 1 audit tests, gives 6, a zero-based position
					// across the whole program.
					int TotalCount = lbxTestsTakenGeneral.Items.Count + lbxTestsTakenAudit.Items.Count + TestNumberInTestProgram;
					RemoveErrorCodeFromDiagAndRefreshTestNumber(TotalCount);

				}
			}
		}

		/// <summary>
		/// TestNum is zero-based while error-color entries store one-based TestNumber. For TestNum
		/// 6, the entry numbered 7 is removed, an entry numbered 9 becomes 8, and its FileOutput is
		/// rebuilt as "8, color, code".
		/// </summary>
		public void RemoveErrorCodeFromDiagAndRefreshTestNumber(int TestNum)
		{
			///remove "ErrorCodeColorTest" & refresh TestNumber for Diagnosic Error Code
			string HexColor = String.Empty;
			string ErrorCode = String.Empty;
			string UsingText = String.Empty;
			bool UseDefaultColor = false;
			int UsingTextIndex = 0;

			for (int x = 0; x < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; x++)
			{
				int tmp_index = TestNum + 1;
				if (tmp_index == GlobalVariableService.TestTakenListDiagErrorColorCode[x].TestNumber)
				{
					HexColor = GlobalVariableService.TestTakenListDiagErrorColorCode[x].HexColor;
					ErrorCode = GlobalVariableService.TestTakenListDiagErrorColorCode[x].ErrorCode;
					UsingTextIndex = x;
					UseDefaultColor = true;
					break;
				}
			}
			// Only the first matching entry is removed. With no match the list is unchanged, but
			// later entries are still shifted down.
			if (UseDefaultColor)
			{
				GlobalVariableService.TestTakenListDiagErrorColorCode.RemoveAt(UsingTextIndex);
			}

			/// to refresh the error code test number
			for (int x = 0; x < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; x++)
			{
				if (GlobalVariableService.TestTakenListDiagErrorColorCode[x].TestNumber > TestNum + 1)
				{
					GlobalVariableService.TestTakenListDiagErrorColorCode[x].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListDiagErrorColorCode[x].TestNumber) - 1;

					UsingText = $"{GlobalVariableService.TestTakenListDiagErrorColorCode[x].TestNumber}, {GlobalVariableService.TestTakenListDiagErrorColorCode[x].HexColor}, {GlobalVariableService.TestTakenListDiagErrorColorCode[x].ErrorCode}";
					GlobalVariableService.TestTakenListDiagErrorColorCode[x].FileOutput = UsingText;
				}
			}

		}

		private void lbxTestsTakenDiagnostic_MouseDown(object sender, MouseEventArgs e)
		{
			if (lbxTestsTakenDiagnostic.Items.Count > 0)
			{
				if (e.Button == MouseButtons.Right)
				{
					// Over empty space IndexFromPoint gives -1, which clears the selection and
					// leaves TestIndex at -1.
					lbxTestsTakenDiagnostic.SelectedIndex = lbxTestsTakenDiagnostic.IndexFromPoint(e.X, e.Y);
					///right click on list item >> remember its index
					TestIndex = lbxTestsTakenDiagnostic.SelectedIndex;
				}
				else
				{
					// Requiring a single click keeps double-clicks from starting a move drag.
					if ((lbxTestsTakenDiagnostic.SelectedItem != null) && e.Clicks == 1)
						lbxTestsTakenDiagnostic.DoDragDrop(lbxTestsTakenDiagnostic.SelectedItem, DragDropEffects.Move);
				}
			}
			else
				TestIndex = -1;
		}

		private void lbxTestsTakenDiagnostic_DragDrop(object sender, DragEventArgs e)
		{
		}

		private void lbxTestsTakenDiagnostic_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		public DialogResult SaveServerUploadTest()
		{
			// Map() replaces the service even when the dialog is later cancelled.
			_testProgramService = Map();
			SaveFileDialog sfd = new SaveFileDialog
			{
				Filter = "ATProgram file (*.atp)|*.atp"
			};


			if (sfd.ShowDialog() == DialogResult.OK)
			{
				using (var streamWriter = new StreamWriter(sfd.FileName))
				{
					// The part name comes from the chosen file name and is set before the output
					// text is generated, so the written content carries it.
					_testProgramService.Part.Value = Path.GetFileNameWithoutExtension(sfd.FileName);
					var fileOutput = _testProgramService.GetTestProgramOutput();
					GlobalVariableService.FileOutput = fileOutput;
					streamWriter.Write(fileOutput);
					GlobalVariableService.Saved.IsSaved = true;
					GlobalVariableService.Saved.Fullpath = sfd.FileName;
				}
				return DialogResult.OK;
			}
			else
			{
				// On cancel nothing is written and the saved state is left as it was.
				return DialogResult.Cancel;
			}				
		}

		public frmMain OwnerObjectTestProgram { get; set; }

		///max & min for schematic
		private void btnMaxMinSchematic_Click(object sender, EventArgs e)
		{
			OwnerObjectTestProgram.ShowSchematicEdit();
		}

		///max & min
		private void btnMaxMinTest_Click(object sender, EventArgs e)
		{
			MinMax();
		}

		private void MinMax()
		{
			// The button caption doubles as the state flag, so each click flips between a shown
			// and a collapsed Panel1.
			if (btnMaxMinTest.Text == "Minimize")
			{
				splitContainer2.Panel1Collapsed = false; ///maximize
				splitContainer2.Panel1.Show();
				btnMaxMinTest.Text = "Maximize";
			}
			else
			{
				splitContainer2.Panel1Collapsed = true; ///minimize
				splitContainer2.Panel1.Hide();
				btnMaxMinTest.Text = "Minimize";
			}
		}

		public void UpdateControls()
		{
			// Calls from a non-UI thread are marshalled through Invoke, because WinForms controls
			// must be resized on their own thread.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() =>
				{
					panelCanvas.Size = PreferredSize;
				}));
			}
			else
			{
				panelCanvas.Size = PreferredSize;
			}
		}

		private void frmTestProgram_FormClosing(object sender, FormClosingEventArgs e)
		{

		}

		private void frmTestProgram_Resize(object sender, EventArgs e)
		{

		}
	}
}

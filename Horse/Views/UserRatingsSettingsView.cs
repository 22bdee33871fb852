/*
 * Shows the user-rating flags as a grid of 50 check boxes: ten numbered groups of five, named
 * MyCalc, CR, GAP, GAPDIFF and GAPPROP. When the form loads, it copies each flag from
 * UserRatingsManager.Instance.Data into its box. Pressing Save copies every box back into the same
 * properties, writes them with SaveData, runs the callback passed to Bind, and closes the form.
 * The boxes and Data stay apart between those two points, so ticking a box changes nothing until
 * Save. The caller must call Bind before the user can press Save.
 */
using System;
using System.Windows.Forms;
using HorseRacing.BusinessLogic;

namespace Horse.Views
{
	public partial class UserRatingsSettingsView : BaseForm
	{
		/// <summary>
		/// Parameterless callback run once after a successful save, so the caller can react to the
		/// new flags.
		/// </summary>
		public delegate void SaveDelegate();
		/// <summary>
		/// Holds the callback from Bind; btnSave_Click invokes it with no null check, so it must be
		/// set before Save is pressed.
		/// </summary>
		public SaveDelegate _saveDelegate;

		public UserRatingsSettingsView()
		{
			// Creates the boxes and wires Load, Save, Close and three CheckedChanged handlers; the
			// boxes start unchecked until Load fills them.
			InitializeComponent();
		}

		/// <summary>
		/// Call before calling ShowDialog()
		/// </summary>
		public void Bind(SaveDelegate saveDelegate)
		{
			// A second call replaces the earlier callback rather than adding to it.
			this._saveDelegate = saveDelegate;
		}

		/// <summary>
		/// It also fires when Load sets the box.
		/// </summary>
		private void cbMyCalc8_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Only closes the form; because Data is written only in btnSave_Click, any box changes
		/// made before Close are dropped.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Copies all fifty boxes into Data in group order, 1 through 10, before anything is
		/// stored. SaveData therefore writes the full set in one call rather than a partly updated
		/// one.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
		
			UserRatingsManager.Instance.Data.MyCalc1 = this.cbMyCalc1.Checked;
			UserRatingsManager.Instance.Data.CR1 = this.cbCR1.Checked;
			UserRatingsManager.Instance.Data.GAP1 = this.cbGAP1.Checked;
			UserRatingsManager.Instance.Data.GAPDIFF1 = this.cbGAPDIFF1.Checked;
			UserRatingsManager.Instance.Data.GAPPROP1 = this.cbGAPPROP1.Checked;
			UserRatingsManager.Instance.Data.MyCalc2 = this.cbMyCalc2.Checked;
			UserRatingsManager.Instance.Data.CR2 = this.cbCR2.Checked;
			UserRatingsManager.Instance.Data.GAP2 = this.cbGAP2.Checked;
			UserRatingsManager.Instance.Data.GAPDIFF2 = this.cbGAPDIFF2.Checked;
			UserRatingsManager.Instance.Data.GAPPROP2 = this.cbGAPPROP2.Checked;
			UserRatingsManager.Instance.Data.MyCalc3 = this.cbMyCalc3.Checked;
			UserRatingsManager.Instance.Data.CR3 = this.cbCR3.Checked;
			UserRatingsManager.Instance.Data.GAP3 = this.cbGAP3.Checked;
			UserRatingsManager.Instance.Data.GAPDIFF3 = this.cbGAPDIFF3.Checked;
			UserRatingsManager.Instance.Data.GAPPROP3 = this.cbGAPPROP3.Checked;
			UserRatingsManager.Instance.Data.MyCalc4 = this.cbMyCalc4.Checked;
			UserRatingsManager.Instance.Data.CR4 = this.cbCR4.Checked;
			UserRatingsManager.Instance.Data.GAP4 = this.cbGAP4.Checked;
			UserRatingsManager.Instance.Data.GAPDIFF4 = this.cbGAPDIFF4.Checked;
			UserRatingsManager.Instance.Data.GAPPROP4 = this.cbGAPPROP4.Checked;
			UserRatingsManager.Instance.Data.MyCalc5 = this.cbMyCalc5.Checked;
			UserRatingsManager.Instance.Data.CR5 = this.cbCR5.Checked;
			UserRatingsManager.Instance.Data.GAP5 = this.cbGAP5.Checked;
			UserRatingsManager.Instance.Data.GAPDIFF5 = this.cbGAPDIFF5.Checked;
			UserRatingsManager.Instance.Data.GAPPROP5 = this.cbGAPPROP5.Checked;
			UserRatingsManager.Instance.Data.MyCalc6 = this.cbMyCalc6.Checked;
			UserRatingsManager.Instance.Data.CR6 = this.cbCR6.Checked;
			UserRatingsManager.Instance.Data.GAP6 = this.cbGAP6.Checked;
			UserRatingsManager.Instance.Data.GAPDIFF6 = this.cbGAPDIFF6.Checked;
			UserRatingsManager.Instance.Data.GAPPROP6 = this.cbGAPPROP6.Checked;
			UserRatingsManager.Instance.Data.MyCalc7 = this.cbMyCalc7.Checked;
			UserRatingsManager.Instance.Data.CR7 = this.cbCR7.Checked;
			UserRatingsManager.Instance.Data.GAP7 = this.cbGAP7.Checked;
			UserRatingsManager.Instance.Data.GAPDIFF7 = this.cbGAPDIFF7.Checked;
			UserRatingsManager.Instance.Data.GAPPROP7 = this.cbGAPPROP7.Checked;
			UserRatingsManager.Instance.Data.MyCalc8 = this.cbMyCalc8.Checked;
			UserRatingsManager.Instance.Data.CR8 = this.cbCR8.Checked;
			UserRatingsManager.Instance.Data.GAP8 = this.cbGAP8.Checked;
			UserRatingsManager.Instance.Data.GAPDIFF8 = this.cbGAPDIFF8.Checked;
			UserRatingsManager.Instance.Data.GAPPROP8 = this.cbGAPPROP8.Checked;
			UserRatingsManager.Instance.Data.MyCalc9 = this.cbMyCalc9.Checked;
			UserRatingsManager.Instance.Data.CR9 = this.cbCR9.Checked;
			UserRatingsManager.Instance.Data.GAP9 = this.cbGAP9.Checked;
			UserRatingsManager.Instance.Data.GAPDIFF9 = this.cbGAPDIFF9.Checked;
			UserRatingsManager.Instance.Data.GAPPROP9 = this.cbGAPPROP9.Checked;
			UserRatingsManager.Instance.Data.MyCalc10 = this.cbMyCalc10.Checked;
			UserRatingsManager.Instance.Data.CR10 = this.cbCR10.Checked;
			UserRatingsManager.Instance.Data.GAP10 = this.cbGAP10.Checked;
			UserRatingsManager.Instance.Data.GAPDIFF10 = this.cbGAPDIFF10.Checked;
			UserRatingsManager.Instance.Data.GAPPROP10 = this.cbGAPPROP10.Checked;
			// Runs only after every property is assigned; if it throws, the callback, message and
			// Close below do not run and the form stays open.
			UserRatingsManager.Instance.SaveData();
			// Called after SaveData, so the caller is notified only once the flags are stored.
			this._saveDelegate();
			MessageBox.Show("Changes are successfully saved.");
			// Closes the form only after the message box is dismissed, since MessageBox.Show
			// blocks until then.
			this.Close();					
		
		}

		/// <summary>
		/// Runs once when the form is first shown, so the boxes reflect Data as it was at that
		/// moment. For example, if Data.CR3 is true, cbCR3 opens ticked.
		/// </summary>
		private void UserRatingsSettingsView_Load(object sender, EventArgs e)
		{

			// Setting Checked to a value different from the current one raises CheckedChanged, so
			// the wired handlers for cbMyCalc8, cbCR10 and cbMyCalc10 run here whenever their flag
			// is true.
			this.cbMyCalc1.Checked = UserRatingsManager.Instance.Data.MyCalc1;
			this.cbCR1.Checked = UserRatingsManager.Instance.Data.CR1;
			this.cbGAP1.Checked = UserRatingsManager.Instance.Data.GAP1;
			this.cbGAPDIFF1.Checked = UserRatingsManager.Instance.Data.GAPDIFF1;
			this.cbGAPPROP1.Checked = UserRatingsManager.Instance.Data.GAPPROP1;
			this.cbMyCalc2.Checked = UserRatingsManager.Instance.Data.MyCalc2;
			this.cbCR2.Checked = UserRatingsManager.Instance.Data.CR2;
			this.cbGAP2.Checked = UserRatingsManager.Instance.Data.GAP2;
			this.cbGAPDIFF2.Checked = UserRatingsManager.Instance.Data.GAPDIFF2;
			this.cbGAPPROP2.Checked = UserRatingsManager.Instance.Data.GAPPROP2;
			this.cbMyCalc3.Checked = UserRatingsManager.Instance.Data.MyCalc3;
			this.cbCR3.Checked = UserRatingsManager.Instance.Data.CR3;
			this.cbGAP3.Checked = UserRatingsManager.Instance.Data.GAP3;
			this.cbGAPDIFF3.Checked = UserRatingsManager.Instance.Data.GAPDIFF3;
			this.cbGAPPROP3.Checked = UserRatingsManager.Instance.Data.GAPPROP3;
			this.cbMyCalc4.Checked = UserRatingsManager.Instance.Data.MyCalc4;
			this.cbCR4.Checked = UserRatingsManager.Instance.Data.CR4;
			this.cbGAP4.Checked = UserRatingsManager.Instance.Data.GAP4;
			this.cbGAPDIFF4.Checked = UserRatingsManager.Instance.Data.GAPDIFF4;
			this.cbGAPPROP4.Checked = UserRatingsManager.Instance.Data.GAPPROP4;
			this.cbMyCalc5.Checked = UserRatingsManager.Instance.Data.MyCalc5;
			this.cbCR5.Checked = UserRatingsManager.Instance.Data.CR5;
			this.cbGAP5.Checked = UserRatingsManager.Instance.Data.GAP5;
			this.cbGAPDIFF5.Checked = UserRatingsManager.Instance.Data.GAPDIFF5;
			this.cbGAPPROP5.Checked = UserRatingsManager.Instance.Data.GAPPROP5;
			this.cbMyCalc6.Checked = UserRatingsManager.Instance.Data.MyCalc6;
			this.cbCR6.Checked = UserRatingsManager.Instance.Data.CR6;
			this.cbGAP6.Checked = UserRatingsManager.Instance.Data.GAP6;
			this.cbGAPDIFF6.Checked = UserRatingsManager.Instance.Data.GAPDIFF6;
			this.cbGAPPROP6.Checked = UserRatingsManager.Instance.Data.GAPPROP6;
			this.cbMyCalc7.Checked = UserRatingsManager.Instance.Data.MyCalc7;
			this.cbCR7.Checked = UserRatingsManager.Instance.Data.CR7;
			this.cbGAP7.Checked = UserRatingsManager.Instance.Data.GAP7;
			this.cbGAPDIFF7.Checked = UserRatingsManager.Instance.Data.GAPDIFF7;
			this.cbGAPPROP7.Checked = UserRatingsManager.Instance.Data.GAPPROP7;
			this.cbMyCalc8.Checked = UserRatingsManager.Instance.Data.MyCalc8;
			this.cbCR8.Checked = UserRatingsManager.Instance.Data.CR8;
			this.cbGAP8.Checked = UserRatingsManager.Instance.Data.GAP8;
			this.cbGAPDIFF8.Checked = UserRatingsManager.Instance.Data.GAPDIFF8;
			this.cbGAPPROP8.Checked = UserRatingsManager.Instance.Data.GAPPROP8;
			this.cbMyCalc9.Checked = UserRatingsManager.Instance.Data.MyCalc9;
			this.cbCR9.Checked = UserRatingsManager.Instance.Data.CR9;
			this.cbGAP9.Checked = UserRatingsManager.Instance.Data.GAP9;
			this.cbGAPDIFF9.Checked = UserRatingsManager.Instance.Data.GAPDIFF9;
			this.cbGAPPROP9.Checked = UserRatingsManager.Instance.Data.GAPPROP9;
			this.cbMyCalc10.Checked = UserRatingsManager.Instance.Data.MyCalc10;
			this.cbCR10.Checked = UserRatingsManager.Instance.Data.CR10;
			this.cbGAP10.Checked = UserRatingsManager.Instance.Data.GAP10;
			this.cbGAPDIFF10.Checked = UserRatingsManager.Instance.Data.GAPDIFF10;
			this.cbGAPPROP10.Checked = UserRatingsManager.Instance.Data.GAPPROP10;


		}

		/// <summary>
		/// Wired to cbMyCalc10 in the designer; with an empty body, ticking the box affects only
		/// what Save later writes.
		/// </summary>
		private void cbMyCalc10_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Wired to cbCR10 in the designer; like the other CheckedChanged handlers it does nothing,
		/// so cbCR10.Checked matters only when Save reads it.
		/// </summary>
		private void cbCR10_CheckedChanged(object sender, EventArgs e)
		{

		}
	}
}

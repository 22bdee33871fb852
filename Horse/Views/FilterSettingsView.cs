/*
 * Shows the shared filter settings held by FilterSettingsManager.Instance.Data in check boxes and
 * number boxes, and writes them back when the user saves. On load, the form copies every setting
 * into a control. Save checks that the four number boxes parse and that each From value is not
 * above its To value. Only then does it copy the controls back, call SaveData, close the form and
 * invoke the callback given to Bind. Restore Defaults only refills the controls, so defaults reach
 * the stored settings only through a later Save. Bind must be called before Save is clicked,
 * because Save invokes the stored delegate.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using HorseRacing.Common;
using HorseRacing.BusinessEntities.Filter;
using HorseRacing.BusinessLogic;

namespace Horse.Views
{
    public partial class FilterSettingsView : BaseForm
    {
        /// <summary>
        /// Callback supplied through Bind and invoked once after a successful save, with
        /// _meetingOrder as its argument.
        /// </summary>
        public SaveDelegate _saveDelegate;
        /// <summary>
        /// Passed back unchanged to the save callback; this form does not read or modify it
        /// otherwise.
        /// </summary>
        public MeetingOrder _meetingOrder;

        /// <summary>
        /// Signature of the callback that receives the meeting order after the filter settings have
        /// been saved.
        /// </summary>
        public delegate void SaveDelegate(MeetingOrder meetingOrder);

        public FilterSettingsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only stores the callback and meeting order; the controls are filled later, by the Load
        /// handler.
        /// </summary>
        public void Bind(SaveDelegate saveDelegate, MeetingOrder meetingOrder)
        {
            this._saveDelegate = saveDelegate;
            this._meetingOrder = meetingOrder;
        }

        /// <summary>
        /// Reads the current shared settings rather than defaults, so reopening the form shows the
        /// last saved values. Numbers are written with the invariant culture, so the box text does
        /// not depend on the user's regional settings.
        /// </summary>
        private void FilterSettingsView_Load(object sender, EventArgs e)
        {
            cbAustralia.Checked = FilterSettingsManager.Instance.Data.Australia;
            cbNZ.Checked = FilterSettingsManager.Instance.Data.NZ;
            cbHK.Checked = FilterSettingsManager.Instance.Data.HK;
            cbSg.Checked = FilterSettingsManager.Instance.Data.Singapore;

            tbStartersFrom.Text = FilterSettingsManager.Instance.Data.StartersFrom.ToString(System.Globalization.CultureInfo.InvariantCulture);
            tbStartersTo.Text = FilterSettingsManager.Instance.Data.StartersTo.ToString(System.Globalization.CultureInfo.InvariantCulture);

            tbDistanceFrom.Text = FilterSettingsManager.Instance.Data.DistanceFrom.ToString(System.Globalization.CultureInfo.InvariantCulture);
            tbDistanceTo.Text = FilterSettingsManager.Instance.Data.DistanceTo.ToString(System.Globalization.CultureInfo.InvariantCulture);

            cbFast.Checked = FilterSettingsManager.Instance.Data.TrackConditionFast;
            cbGood.Checked = FilterSettingsManager.Instance.Data.TrackConditionGood;
            cbDead.Checked = FilterSettingsManager.Instance.Data.TrackConditionDead;
            cbSlow.Checked = FilterSettingsManager.Instance.Data.TrackConditionSlow;
            cbHeavy.Checked = FilterSettingsManager.Instance.Data.TrackConditionHeavy;
            cbFirm.Checked = FilterSettingsManager.Instance.Data.TrackConditionFirm;
            cbSoft.Checked = FilterSettingsManager.Instance.Data.TrackConditionSoft;

            cbTab.Checked = FilterSettingsManager.Instance.Data.MeetingTypeTab;
            cbNonTab.Checked = FilterSettingsManager.Instance.Data.MeetingTypeNonTab;
        }

        /// <summary>
        /// Each validation failure shows a message and returns, leaving the form open and the
        /// shared settings untouched. For example, Starters From 12 and To 8 passes the parse
        /// check, then fails the first range check.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // An empty box or a number too long for an int cannot be read.
            if (!new[] { tbStartersFrom, tbStartersTo, tbDistanceFrom, tbDistanceTo }.All(box => int.TryParse(box.Text, out _)))
            {
                MessageBox.Show("Starters and distance values must be whole numbers");
                return ;
            }
            //Show a message if the starters/distance 'from' value is more than the 'to' value
            if (int.Parse(tbStartersFrom.Text) > int.Parse(tbStartersTo.Text))
            {
                MessageBox.Show("'Starters From' value cannot be more than 'Starters To' value");
                return ;
            }
            // Only a strictly larger From is rejected, so equal bounds such as 1200 and 1200 are
            // accepted.
            if (int.Parse(tbDistanceFrom.Text) > int.Parse(tbDistanceTo.Text))
            {
                MessageBox.Show("'Distance From' value cannot be more than 'Distance To' value");
                return ;
            }

            // Writing starts only after all checks pass, so a rejected save never leaves the
            // settings half-updated.
            FilterSettingsManager.Instance.Data.Australia = cbAustralia.Checked;
            FilterSettingsManager.Instance.Data.NZ = cbNZ.Checked;
            FilterSettingsManager.Instance.Data.HK = cbHK.Checked;
            FilterSettingsManager.Instance.Data.Singapore = cbSg.Checked;

            FilterSettingsManager.Instance.Data.StartersFrom = int.Parse(tbStartersFrom.Text);
            FilterSettingsManager.Instance.Data.StartersTo = int.Parse(tbStartersTo.Text);

            FilterSettingsManager.Instance.Data.DistanceFrom = int.Parse(tbDistanceFrom.Text);
            FilterSettingsManager.Instance.Data.DistanceTo = int.Parse(tbDistanceTo.Text);

            FilterSettingsManager.Instance.Data.TrackConditionFast = cbFast.Checked;
            FilterSettingsManager.Instance.Data.TrackConditionGood = cbGood.Checked;
            FilterSettingsManager.Instance.Data.TrackConditionDead = cbDead.Checked;
            FilterSettingsManager.Instance.Data.TrackConditionSlow = cbSlow.Checked;
            FilterSettingsManager.Instance.Data.TrackConditionHeavy = cbHeavy.Checked;
            FilterSettingsManager.Instance.Data.TrackConditionFirm = cbFirm.Checked;
            FilterSettingsManager.Instance.Data.TrackConditionSoft = cbSoft.Checked;

            FilterSettingsManager.Instance.Data.MeetingTypeTab = cbTab.Checked;
            FilterSettingsManager.Instance.Data.MeetingTypeNonTab = cbNonTab.Checked;

            // The values are persisted before the confirmation message, so they are already stored
            // while the message is shown.
            FilterSettingsManager.Instance.SaveData();
            MessageBox.Show("Changes are successfully saved.");

            // The form closes first, and the callback then runs with the meeting order stored by
            // Bind.
            this.Close();
            _saveDelegate(_meetingOrder);
        }

        /// <summary>
        /// Takes values from GetDefaults and puts them only into the controls; closing without Save
        /// discards them.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            FilterSettings fs = FilterSettingsManager.Instance.GetDefaults();

            cbAustralia.Checked = fs.Australia;
            cbNZ.Checked = fs.NZ;
            cbHK.Checked = fs.HK;
            cbSg.Checked = fs.Singapore;

            tbStartersFrom.Text = fs.StartersFrom.ToString(System.Globalization.CultureInfo.InvariantCulture);
            tbStartersTo.Text = fs.StartersTo.ToString(System.Globalization.CultureInfo.InvariantCulture);

            tbDistanceFrom.Text = fs.DistanceFrom.ToString(System.Globalization.CultureInfo.InvariantCulture);
            tbDistanceTo.Text = fs.DistanceTo.ToString(System.Globalization.CultureInfo.InvariantCulture);

            cbFast.Checked = fs.TrackConditionFast;
            cbGood.Checked = fs.TrackConditionGood;
            cbDead.Checked = fs.TrackConditionDead;
            cbSlow.Checked = fs.TrackConditionSlow;
            cbHeavy.Checked = fs.TrackConditionHeavy;
            cbFirm.Checked = fs.TrackConditionFirm;
            cbSoft.Checked = fs.TrackConditionSoft;

            cbTab.Checked = fs.MeetingTypeTab;
            cbNonTab.Checked = fs.MeetingTypeNonTab;
        }

        /// <summary>
        /// Key filtering does not catch text pasted into the box, which is one reason Save still
        /// parses every number box.
        /// </summary>
        private void tbStartersFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            NumberTextBoxHelper.AllowOnlyNumbers(e);
        }

        private void tbStartersTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            NumberTextBoxHelper.AllowOnlyNumbers(e);
        }

        private void tbDistanceFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            NumberTextBoxHelper.AllowOnlyNumbers(e);
        }

        private void tbDistanceTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            NumberTextBoxHelper.AllowOnlyNumbers(e);
        }
    }
}

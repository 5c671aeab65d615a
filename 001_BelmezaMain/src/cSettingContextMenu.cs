/*
 * A settings menu item whose dropdown holds the program's administration entries; the item list
 * and event wiring come from InitializeComponent in the designer part. Three DropDownOpening
 * handlers, one for the top menu and one each for the Mail and Wizards submenus, reset visibility,
 * enabled and checked states from license, rights and module flags every time that level opens.
 * The results are never cached, so a change in rights shows on the next opening. Each Click
 * handler opens one dialog, admin window or wizard and passes it the inherited owner.
 */
using Belmeza.Utility;
using Belmeza.Utility.Appointments;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Import;
using Belmeza.Utility.Info;
using Belmeza.Utility.Tapi3;
using Belmeza.Utility.Unit;
using Belmeza.Project;
using Belmeza.Project.Octacad;
using Belmeza.Project.Organization;
using Belmeza.Project.Sema;
using System;
using Belmeza.Address;
using Belmeza.Activity;
using Belmeza.SpeedCalc.Wizard;
using Belmeza.Mail;
using System.Windows.Forms;

namespace Belmeza.Main
{
    internal partial class cSettingContextMenu : cDwToolStripMenuItem
    {

        #region Control event

        /// <summary>
        /// InitializeComponent must run first because it creates every item field; setting Visible
        /// before it would hit null references. None of the opening handlers in this class makes
        /// these three items visible again.
        /// </summary>
        internal cSettingContextMenu()
        {
            InitializeComponent();
            mciSettingsAdminPresets.Visible = false;
            mciAlternateTextAdmin.Visible = false;
            mciMailFavorite.Visible = false;
        }

        /// <summary>
        /// Runs on every opening of the top-level dropdown, so the Sema and Octacad module flags
        /// and the license checks are read fresh each time. The appointment type item gets two
        /// independent checks: the admin site license decides whether it is shown, and allowAdmin
        /// decides whether it can be clicked. It is usable only when both pass.
        /// </summary>
        private void cSettingContextMenu_DropDownOpening(object sender, EventArgs e)
        {
            // Create File nur anzeigen, wenn man über die entsprechende Lizenz verfügt.
            var userRights = dw.userRights();
            mciSema.Visible = cSemaConnect.useSema;
            mciOctacad.Visible = cOctacadConnect.useOctacad;
            mciAppointmentTypeAdmin.Enabled = fAppointmentTypeAdmin.allowAdmin();
            mciCreateFile.Visible = userRights.checkSiteLic(licenseT.createFile);
            mciAppointmentTypeAdmin.Visible = userRights.checkSiteLic(licenseT.admin);
        }

        private void mciSettings_Click(object sender, EventArgs e)
        {
            fSettingsAdmin.start(owner, false);
        }

        private void mciSettingsAdminPresets_Click(object sender, EventArgs e)
        {
            fSettingsAdmin.start(owner, true);
        }

        /// <summary>
        /// The warehouse product panel is refreshed only when the unit dialog returns OK. The
        /// null-conditional call skips the refresh when no warehouse form exists, and the using
        /// block disposes the dialog on every path.
        /// </summary>
        private void mciUnits_Click(object sender, EventArgs e)
        {
            using (var dialog = new fUnitAdmin())
            {
                if (dialog.ShowDialog(owner) == DialogResult.OK)
                {
                    dw.fmWarehouse?.updatePanelProduct();
                }
            }
        }

        private void mciCreateFile_Click(object sender, EventArgs e)
        {
            fCreateFileSetup.start(owner);
        }

        private void mciTextComponent_Click(object sender, EventArgs e)
        {
            fTextComponent.start(owner, false);
        }

        /// <summary>
        /// The project panel refresh follows start unconditionally, without looking at any outcome
        /// of the admin window.
        /// </summary>
        private void mciAppointmentTypeAdmin_Click(object sender, EventArgs e)
        {
            fAppointmentTypeAdmin.start(owner);
            // Blöd: Hier muss man dann noch den Warehouse informieren
            dw.fmWarehouse?.updatePanelProject();
        }

        private void mciOutlookSync_Click(object sender, EventArgs e)
        {
            cActivityConnect.iActivity.startFActivityEventOutlookSync(owner);
        }

        private void mciPhoneProperties_Click(object sender, EventArgs e)
        {
            fTapiControl.start(owner);
        }

        /// <summary>
        /// One rights check enables or disables the profile, status and local domain items
        /// together. The Outlook item's check mark is re-read from the current add-in state on each
        /// opening, so it shows that state instead of the user's last click.
        /// </summary>
        private void mciMail_DropDownOpening(object sender, EventArgs e)
        {
            bool openAsAdmin = cMailConnect.iMail.allowEmailAdmin(false);
            mciMailProfile.Enabled = openAsAdmin;
            mciMailStatus.Enabled = openAsAdmin;
            mciMailLocalDomain.Enabled = openAsAdmin;
            mciMailActivateOutlook.Checked = cMailConnect.iMail.outlookAddInActive(owner);
        }

        private void mciMailProfile_Click(object sender, EventArgs e)
        {
            cMailConnect.iMail.startMailConfiguration(owner);
        }

        private void mciMailFavorite_Click(object sender, EventArgs e)
        {
            cMailConnect.iMail.startFavoriteMailAddressAdministration(owner);
        }

        private void mciMailStatus_Click(object sender, EventArgs e)
        {
            cMailConnect.iMail.startMailStatusAdministration(owner);
        }

        private void mciMailLocalDomain_Click(object sender, EventArgs e)
        {
            cMailConnect.iMail.startLocalEmailDomainAdministration(owner);
        }

        /// <summary>
        /// The check mark is flipped first and the new value is then passed on. A click while it
        /// shows unchecked therefore requests activation, and the reverse.
        /// </summary>
        private void mciMailActivateOutlook_Click(object sender, EventArgs e)
        {
            mciMailActivateOutlook.Checked = !mciMailActivateOutlook.Checked;
            cMailConnect.iMail.outlookAddInActive(owner, mciMailActivateOutlook.Checked.Tristate());
        }

        private void mciCountryAdmin_Click(object sender, EventArgs e)
        {
            fCountryAdmin.start(owner, -1);
        }

        private void mciCurrencyAdmin_Click(object sender, EventArgs e)
        {
            fCurrencyAdmin.start(owner);
        }

        private void mciLanguageAdmin_Click(object sender, EventArgs e)
        {
            dw.dwLocalization().openLanguageAdmin(owner);
        }

        private void mciAlternateTextAdmin_Click(object sender, EventArgs e)
        {
            dw.dwLocalization().openAlternateTextAdmin(owner);
        }

        /// <summary>
        /// The two wizards are gated differently: when not allowed, the import wizard stays listed
        /// but disabled, while the link sync wizard is hidden completely.
        /// </summary>
        private void mciWizards_DropDownOpening(object sender, EventArgs e)
        {
            mciImportWizard.Enabled = cPanelImportWizardDetails.allowed;
            mciLinkSyncWizard.Visible = cPanelLinkSyncWizard.allowed;
        }

        private void mciSpeedCalcWizard_Click(object sender, EventArgs e)
        {
            cPanelWizardDetails.start(owner);
        }

        private void mciImportPackageStatus_Click(object sender, EventArgs e)
        {
            fImportPackageStatusAdmin.start(owner);
        }

        private void mciImportPackageExternStatus_Click(object sender, EventArgs e)
        {
            fImportPackageExternStatusAdmin.start(owner);
        }

        /// <summary>
        /// Passes -1 to start, the same value the country admin handler passes to its start call.
        /// </summary>
        private void mciImportWizard_Click(object sender, EventArgs e)
        {
            cPanelImportWizardDetails.start(owner, -1);
        }

        private void mciLinkSyncWizard_Click(object sender, EventArgs e)
        {
            cPanelLinkSyncWizard.start(owner);
        }

        private void mciOrganisation_Click(object sender, EventArgs e)
        {
            fOrganizationAdmin.start(owner);
        }

        private void mciSema_Click(object sender, EventArgs e)
        {
            fSemaAdmin.start(owner);
        }

        private void mciOctacad_Click(object sender, EventArgs e)
        {
            fOctacadAdmin.start(owner);
        }

        /// <summary>
        /// Unlike the other handlers, this one calls setDisplayQuality rather than a start method.
        /// </summary>
        private void mciImageQuality_Click(object sender, EventArgs e)
        {
            fPictureScale.setDisplayQuality(owner);
        }
        #endregion
    }
}

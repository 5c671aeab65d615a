using System.ComponentModel;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main
{
    partial class cSettingContextMenu
    {

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(cSettingContextMenu));
            this.mciSettings = new cDwToolStripMenuItem();
            this.mciSettingsAdminPresets = new cDwToolStripMenuItem();
            this.mciUnits = new cDwToolStripMenuItem();
            this.mciCreateFile = new cDwToolStripMenuItem();
            this.mciTextComponent = new cDwToolStripMenuItem();
            this.mciAppointmentTypeAdmin = new cDwToolStripMenuItem();
            this.mciOutlookSync = new cDwToolStripMenuItem();
            this.mciPhoneProperties = new cDwToolStripMenuItem();
            this.mciMail = new cDwToolStripMenuItem();
            this.mciMailProfile = new cDwToolStripMenuItem();
            this.mciMailFavorite = new cDwToolStripMenuItem();
            this.mciMailStatus = new cDwToolStripMenuItem();
            this.mciMailLocalDomain = new cDwToolStripMenuItem();
            this.mciMailActivateOutlook = new cDwToolStripMenuItem();
            this.mciCountryAdmin = new cDwToolStripMenuItem();
            this.mciLanguageAdmin = new cDwToolStripMenuItem();
            this.mciAlternateTextAdmin = new cDwToolStripMenuItem();
            this.mciWizards = new cDwToolStripMenuItem();
            this.mciImportWizard = new cDwToolStripMenuItem();
            this.mciSpeedCalcWizard = new cDwToolStripMenuItem();
            this.mciImportPackageStatus = new cDwToolStripMenuItem();
            this.mciImportPackageExternStatus = new cDwToolStripMenuItem();
            this.mciLinkSyncWizard = new cDwToolStripMenuItem();
            this.mciOrganisation = new cDwToolStripMenuItem();
            this.mciSema = new cDwToolStripMenuItem();
            this.mciOctacad = new cDwToolStripMenuItem();
            this.mciImageQuality = new cDwToolStripMenuItem();
            this.mciCurrencyAdmin = new cDwToolStripMenuItem();
            // 
            // mciSettings
            // 
            this.mciSettings.Name = "mciSettings";
            resources.ApplyResources(this.mciSettings, "mciSettings");
            this.mciSettings.Click += new System.EventHandler(this.mciSettings_Click);
            // 
            // mciSettingsAdminPresets
            // 
            this.mciSettingsAdminPresets.Name = "mciSettingsAdminPresets";
            resources.ApplyResources(this.mciSettingsAdminPresets, "mciSettingsAdminPresets");
            this.mciSettingsAdminPresets.Click += new System.EventHandler(this.mciSettingsAdminPresets_Click);
            // 
            // mciUnits
            // 
            this.mciUnits.Name = "mciUnits";
            resources.ApplyResources(this.mciUnits, "mciUnits");
            this.mciUnits.Click += new System.EventHandler(this.mciUnits_Click);
            // 
            // mciCreateFile
            // 
            this.mciCreateFile.Name = "mciCreateFile";
            resources.ApplyResources(this.mciCreateFile, "mciCreateFile");
            this.mciCreateFile.Click += new System.EventHandler(this.mciCreateFile_Click);
            // 
            // mciTextComponent
            // 
            this.mciTextComponent.Name = "mciTextComponent";
            resources.ApplyResources(this.mciTextComponent, "mciTextComponent");
            this.mciTextComponent.Click += new System.EventHandler(this.mciTextComponent_Click);
            // 
            // mciAppointmentTypeAdmin
            // 
            this.mciAppointmentTypeAdmin.Name = "mciAppointmentTypeAdmin";
            resources.ApplyResources(this.mciAppointmentTypeAdmin, "mciAppointmentTypeAdmin");
            this.mciAppointmentTypeAdmin.Click += new System.EventHandler(this.mciAppointmentTypeAdmin_Click);
            // 
            // mciOutlookSync
            // 
            this.mciOutlookSync.Name = "mciOutlookSync";
            resources.ApplyResources(this.mciOutlookSync, "mciOutlookSync");
            this.mciOutlookSync.Click += new System.EventHandler(this.mciOutlookSync_Click);
            // 
            // mciPhoneProperties
            // 
            this.mciPhoneProperties.Name = "mciPhoneProperties";
            resources.ApplyResources(this.mciPhoneProperties, "mciPhoneProperties");
            this.mciPhoneProperties.Click += new System.EventHandler(this.mciPhoneProperties_Click);
            // 
            // mciMail
            // 
            this.mciMail.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mciMailProfile,
            this.mciMailFavorite,
            this.mciMailStatus,
            this.mciMailLocalDomain,
            this.mciMailActivateOutlook});
            this.mciMail.Name = "mciMail";
            resources.ApplyResources(this.mciMail, "mciMail");
            this.mciMail.DropDownOpening += new System.EventHandler(this.mciMail_DropDownOpening);
            // 
            // mciMailProfile
            // 
            this.mciMailProfile.Name = "mciMailProfile";
            resources.ApplyResources(this.mciMailProfile, "mciMailProfile");
            this.mciMailProfile.Click += new System.EventHandler(this.mciMailProfile_Click);
            // 
            // mciMailFavorite
            // 
            this.mciMailFavorite.Name = "mciMailFavorite";
            resources.ApplyResources(this.mciMailFavorite, "mciMailFavorite");
            this.mciMailFavorite.Click += new System.EventHandler(this.mciMailFavorite_Click);
            // 
            // mciMailStatus
            // 
            this.mciMailStatus.Name = "mciMailStatus";
            resources.ApplyResources(this.mciMailStatus, "mciMailStatus");
            this.mciMailStatus.Click += new System.EventHandler(this.mciMailStatus_Click);
            // 
            // mciMailLocalDomain
            // 
            this.mciMailLocalDomain.Name = "mciMailLocalDomain";
            resources.ApplyResources(this.mciMailLocalDomain, "mciMailLocalDomain");
            this.mciMailLocalDomain.Click += new System.EventHandler(this.mciMailLocalDomain_Click);
            // 
            // mciMailActivateOutlook
            // 
            this.mciMailActivateOutlook.Name = "mciMailActivateOutlook";
            resources.ApplyResources(this.mciMailActivateOutlook, "mciMailActivateOutlook");
            this.mciMailActivateOutlook.Click += new System.EventHandler(this.mciMailActivateOutlook_Click);
            // 
            // mciCountryAdmin
            // 
            this.mciCountryAdmin.Name = "mciCountryAdmin";
            resources.ApplyResources(this.mciCountryAdmin, "mciCountryAdmin");
            this.mciCountryAdmin.Click += new System.EventHandler(this.mciCountryAdmin_Click);
            // 
            // mciLanguageAdmin
            // 
            this.mciLanguageAdmin.Name = "mciLanguageAdmin";
            resources.ApplyResources(this.mciLanguageAdmin, "mciLanguageAdmin");
            this.mciLanguageAdmin.Click += new System.EventHandler(this.mciLanguageAdmin_Click);
            // 
            // mciAlternateTextAdmin
            // 
            this.mciAlternateTextAdmin.Name = "mciAlternateTextAdmin";
            resources.ApplyResources(this.mciAlternateTextAdmin, "mciAlternateTextAdmin");
            this.mciAlternateTextAdmin.Click += new System.EventHandler(this.mciAlternateTextAdmin_Click);
            // 
            // mciWizards
            // 
            this.mciWizards.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mciImportWizard,
            this.mciSpeedCalcWizard,
            this.mciImportPackageStatus,
            this.mciImportPackageExternStatus,
            this.mciLinkSyncWizard});
            this.mciWizards.Name = "mciWizards";
            resources.ApplyResources(this.mciWizards, "mciWizards");
            this.mciWizards.DropDownOpening += new System.EventHandler(this.mciWizards_DropDownOpening);
            // 
            // mciImportWizard
            // 
            this.mciImportWizard.Name = "mciImportWizard";
            resources.ApplyResources(this.mciImportWizard, "mciImportWizard");
            this.mciImportWizard.Click += new System.EventHandler(this.mciImportWizard_Click);
            // 
            // mciSpeedCalcWizard
            // 
            this.mciSpeedCalcWizard.Name = "mciSpeedCalcWizard";
            resources.ApplyResources(this.mciSpeedCalcWizard, "mciSpeedCalcWizard");
            this.mciSpeedCalcWizard.Click += new System.EventHandler(this.mciSpeedCalcWizard_Click);
            // 
            // mciImportPackageStatus
            // 
            this.mciImportPackageStatus.Name = "mciImportPackageStatus";
            resources.ApplyResources(this.mciImportPackageStatus, "mciImportPackageStatus");
            this.mciImportPackageStatus.Click += new System.EventHandler(this.mciImportPackageStatus_Click);
            // 
            // mciImportPackageExternStatus
            // 
            this.mciImportPackageExternStatus.Name = "mciImportPackageExternStatus";
            resources.ApplyResources(this.mciImportPackageExternStatus, "mciImportPackageExternStatus");
            this.mciImportPackageExternStatus.Click += new System.EventHandler(this.mciImportPackageExternStatus_Click);
            // 
            // mciLinkSyncWizard
            // 
            this.mciLinkSyncWizard.Name = "mciLinkSyncWizard";
            resources.ApplyResources(this.mciLinkSyncWizard, "mciLinkSyncWizard");
            this.mciLinkSyncWizard.Click += new System.EventHandler(this.mciLinkSyncWizard_Click);
            // 
            // mciOrganisation
            // 
            this.mciOrganisation.Name = "mciOrganisation";
            resources.ApplyResources(this.mciOrganisation, "mciOrganisation");
            this.mciOrganisation.Click += new System.EventHandler(this.mciOrganisation_Click);
            // 
            // mciSema
            // 
            this.mciSema.Name = "mciSema";
            resources.ApplyResources(this.mciSema, "mciSema");
            this.mciSema.Click += new System.EventHandler(this.mciSema_Click);
            // 
            // mciOctacad
            // 
            this.mciOctacad.Name = "mciOctacad";
            resources.ApplyResources(this.mciOctacad, "mciOctacad");
            this.mciOctacad.Click += new System.EventHandler(this.mciOctacad_Click);
            // 
            // mciImageQuality
            // 
            this.mciImageQuality.Name = "mciImageQuality";
            resources.ApplyResources(this.mciImageQuality, "mciImageQuality");
            this.mciImageQuality.Click += new System.EventHandler(this.mciImageQuality_Click);
            // 
            // mciCurrencyAdmin
            // 
            this.mciCurrencyAdmin.Name = "mciCurrencyAdmin";
            resources.ApplyResources(this.mciCurrencyAdmin, "mciCurrencyAdmin");
            this.mciCurrencyAdmin.Click += new System.EventHandler(this.mciCurrencyAdmin_Click);
            // 
            // cSettingContextMenu
            // 
            this.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mciSettings,
            this.mciSettingsAdminPresets,
            this.mciUnits,
            this.mciCreateFile,
            this.mciTextComponent,
            this.mciAppointmentTypeAdmin,
            this.mciOutlookSync,
            this.mciPhoneProperties,
            this.mciMail,
            this.mciCountryAdmin,
            this.mciCurrencyAdmin,
            this.mciLanguageAdmin,
            this.mciAlternateTextAdmin,
            this.mciWizards,
            this.mciOrganisation,
            this.mciSema,
            this.mciOctacad,
            this.mciImageQuality});
            resources.ApplyResources(this, "$this");
            this.DropDownOpening += new System.EventHandler(this.cSettingContextMenu_DropDownOpening);
        }

        #endregion

        private cDwToolStripMenuItem mciSettings;
        private cDwToolStripMenuItem mciSettingsAdminPresets;
        private cDwToolStripMenuItem mciUnits;
        private cDwToolStripMenuItem mciTextComponent;
        private cDwToolStripMenuItem mciAppointmentTypeAdmin;
        private cDwToolStripMenuItem mciOutlookSync;
        private cDwToolStripMenuItem mciPhoneProperties;
        private cDwToolStripMenuItem mciMail;
        private cDwToolStripMenuItem mciMailProfile;
        private cDwToolStripMenuItem mciMailFavorite;
        private cDwToolStripMenuItem mciMailStatus;
        private cDwToolStripMenuItem mciCountryAdmin;
        private cDwToolStripMenuItem mciLanguageAdmin;
        private cDwToolStripMenuItem mciAlternateTextAdmin;
        private cDwToolStripMenuItem mciWizards;
        private cDwToolStripMenuItem mciOrganisation;
        private cDwToolStripMenuItem mciSema;
        private cDwToolStripMenuItem mciOctacad;
        private cDwToolStripMenuItem mciCreateFile;
        private cDwToolStripMenuItem mciImportWizard;
        private cDwToolStripMenuItem mciSpeedCalcWizard;
        private cDwToolStripMenuItem mciImportPackageStatus;
        private cDwToolStripMenuItem mciImportPackageExternStatus;
        private cDwToolStripMenuItem mciLinkSyncWizard;
        private cDwToolStripMenuItem mciMailActivateOutlook;
        private cDwToolStripMenuItem mciMailLocalDomain;
        private cDwToolStripMenuItem mciImageQuality;
        private cDwToolStripMenuItem mciCurrencyAdmin;
    }
}

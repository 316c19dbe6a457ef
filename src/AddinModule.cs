/*
 * Runs as a Word add-in that puts one set of mail merge commands on both a ribbon tab and a
 * command bar, each pair of buttons leading to the same steps. Most commands follow one path:
 * check the .NET version, record a redirect action in the shared Properties singleton, then either
 * show the login task pane (leaving the action recorded) or clear the action and open the target
 * pane or dialog. Task panes are shown by configuring their item, adding it to the panes manager
 * and calling ShowTaskPane, and are hidden by removing the item again. The template list dialog
 * reports an action string that picks the next step: edit, run or create a template.
 */
using System;
using AddinExpress.MSO;

using Microsoft.Office.Interop.Word;
using Word = Microsoft.Office.Interop.Word;
using System.Runtime.InteropServices;

using AddinExpress.WD;



using MailMergePlugin.classes;


namespace MailMergePlugin
{
    /// <summary>
    /// The Guid and ProgId identify this class as the COM object that Office loads and that the
    /// registration functions below register.
    /// </summary>
    [
        Guid("B354973C-818F-4DBA-9150-4FB076679844"),
        ProgId("MailMergePlugin.AddinModule")
    ]
    public class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Top ribbon tab holding the single mail merge group; like every ribbon control here it is
        /// limited to the Word document ribbon.
        /// </summary>
        private AddinExpress.MSO.ADXRibbonTab garderixMailMergeRibbonTab;
        /// <summary>
        /// Command bar that mirrors the ribbon buttons one for one; its click handlers repeat the
        /// ribbon handlers' logic, so a change to one command must be made in both.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBar garderixCommandBar;
        private AddinExpress.MSO.ADXRibbonGroup mailMergeRibbonGroup;
        private AddinExpress.MSO.ADXRibbonButton createTemplateRibbonButton;
        private AddinExpress.MSO.ADXRibbonButton startMailMergeRibbonButton;
        /// <summary>
        /// Owns the four task pane items; in this class an item is added to Items when its pane is
        /// shown and removed to hide it.
        /// </summary>
        private AddinExpress.WD.ADXWordTaskPanesManager mailMergeTaskPanesManager;
        /// <summary>
        /// Gets no settings in InitializeComponent; its position, drag rules and pane class are
        /// assigned each time showCreateMailMergeTemplateTaskPane runs.
        /// </summary>
        private AddinExpress.WD.ADXWordTaskPanesCollectionItem createMailMergeTemplateTaskPanesCollectionItem;
        private AddinExpress.WD.ADXWordTaskPanesCollectionItem mailMergeLoginTaskPanesCollectionItem;
        private AddinExpress.WD.ADXWordTaskPanesCollectionItem showMailMergeTemplateTaskPanesCollectionItem;
        /// <summary>
        /// Shared icon list; buttons pick an image by index, so Image = 8 on the Start Mail Merge
        /// ribbon button selects "runMailMergeBig.png", key 8. Reordering the keys changes every
        /// button's icon.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        private AddinExpress.WD.ADXWordTaskPanesCollectionItem editMailMergeTemplateTaskPanesCollectionItem;
        private AddinExpress.MSO.ADXRibbonButton feedbackRibbonButton;
        private AddinExpress.MSO.ADXCommandBarButton startMailMergeCommandBarButton;
        private AddinExpress.MSO.ADXCommandBarButton createTemplateCommandBarButton;
        private AddinExpress.MSO.ADXCommandBarButton feedbackCommandBarButton;
        private AddinExpress.MSO.ADXRibbonSplitButton helpRibbonSplitButton;
        private AddinExpress.MSO.ADXRibbonMenu helpRibbonMenu;
        private AddinExpress.MSO.ADXRibbonButton aboutRibbonButton;
        private AddinExpress.MSO.ADXRibbonButton helpRibbonButton;
        private AddinExpress.MSO.ADXCommandBarPopup helpCommandBarPopup;
        private AddinExpress.MSO.ADXCommandBarButton helpCommandBarButton;
        private AddinExpress.MSO.ADXCommandBarButton aboutCommandBarButton;
        private AddinExpress.MSO.ADXRibbonButton templistRibbonButton;
        private AddinExpress.MSO.ADXCommandBarButton templateListCommandBarButton;
        private AddinExpress.MSO.ADXCommandBarButton adxCommandBarButtonLogo;
        /// <summary>
        /// Every designer component is created with this container, which GetContainer hands to the
        /// base module.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds all controls first, then subscribes the three lifecycle handlers, which currently
        /// have empty bodies.
        /// </summary>
        public AddinModule()
        {
            InitializeComponent();

            this.AddinInitialize += new ADXEvents_EventHandler(AddinModule_AddinInitialize);
            this.AddinStartupComplete += new ADXEvents_EventHandler(AddinModule_AddinStartupComplete);
            this.AddinFinalize += new ADXEvents_EventHandler(AddinModule_AddinFinalize);

        }

        /// <summary>
        /// Creates every control with the shared container, then sets properties and nests them:
        /// tab, then group, then five buttons, and split button, then menu, then Help and About.
        /// The Id and ControlTag strings identify each control to Office and must stay unique. The
        /// About ribbon button is wired to adxRibbonButton1_OnClick, and the command bar Help and
        /// About entries to the handlers ending in _1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.garderixMailMergeRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.mailMergeRibbonGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.startMailMergeRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.createTemplateRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.templistRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.feedbackRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.helpRibbonSplitButton = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.helpRibbonMenu = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.helpRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.aboutRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.garderixCommandBar = new AddinExpress.MSO.ADXCommandBar(this.components);
            this.adxCommandBarButtonLogo = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.startMailMergeCommandBarButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.createTemplateCommandBarButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.templateListCommandBarButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.feedbackCommandBarButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.helpCommandBarPopup = new AddinExpress.MSO.ADXCommandBarPopup(this.components);
            this.helpCommandBarButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.aboutCommandBarButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.mailMergeTaskPanesManager = new AddinExpress.WD.ADXWordTaskPanesManager(this.components);
            this.showMailMergeTemplateTaskPanesCollectionItem = new AddinExpress.WD.ADXWordTaskPanesCollectionItem(this.components);
            this.createMailMergeTemplateTaskPanesCollectionItem = new AddinExpress.WD.ADXWordTaskPanesCollectionItem(this.components);
            this.mailMergeLoginTaskPanesCollectionItem = new AddinExpress.WD.ADXWordTaskPanesCollectionItem(this.components);
            this.editMailMergeTemplateTaskPanesCollectionItem = new AddinExpress.WD.ADXWordTaskPanesCollectionItem(this.components);

            // garderixMailMergeRibbonTab
            this.garderixMailMergeRibbonTab.Caption = "Prilanor Radius Mail Merge";
            this.garderixMailMergeRibbonTab.Controls.Add(this.mailMergeRibbonGroup);
            this.garderixMailMergeRibbonTab.Id = "adxRibbonTab_f7ce506b2a1d4001932d91d741fcc93d";
            this.garderixMailMergeRibbonTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;

            // mailMergeRibbonGroup
            this.mailMergeRibbonGroup.Caption = "Mail Merge";
            this.mailMergeRibbonGroup.Controls.Add(this.startMailMergeRibbonButton);
            this.mailMergeRibbonGroup.Controls.Add(this.createTemplateRibbonButton);
            this.mailMergeRibbonGroup.Controls.Add(this.templistRibbonButton);
            this.mailMergeRibbonGroup.Controls.Add(this.feedbackRibbonButton);
            this.mailMergeRibbonGroup.Controls.Add(this.helpRibbonSplitButton);
            this.mailMergeRibbonGroup.Id = "adxRibbonGroup_a518140c41e64508a5f238435402ad9c";
            this.mailMergeRibbonGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mailMergeRibbonGroup.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;

            // startMailMergeRibbonButton
            this.startMailMergeRibbonButton.Caption = "Start Mail Merge";
            this.startMailMergeRibbonButton.Id = "adxRibbonButton_f2baa73330f24867b109e06c03e56c89";
            this.startMailMergeRibbonButton.Image = 8;
            this.startMailMergeRibbonButton.ImageList = this.imageList;
            this.startMailMergeRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.startMailMergeRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.startMailMergeRibbonButton.ScreenTip = "Start Mail Merge";
            this.startMailMergeRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.startMailMergeRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.startMailMergeRibbonButton_OnClick);

            // imageList
            this.imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList.ImageStream");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "runMailMergeSmall.png");
            this.imageList.Images.SetKeyName(1, "createMailMergeBig.ico");
            this.imageList.Images.SetKeyName(2, "createMailMergeBig.png");
            this.imageList.Images.SetKeyName(3, "createMailMergeSmall.png");
            this.imageList.Images.SetKeyName(4, "feedback.ico");
            this.imageList.Images.SetKeyName(5, "feedback.png");
            this.imageList.Images.SetKeyName(6, "help.png");
            this.imageList.Images.SetKeyName(7, "information.png");
            this.imageList.Images.SetKeyName(8, "runMailMergeBig.png");
            this.imageList.Images.SetKeyName(9, "templateListBig.png");
            this.imageList.Images.SetKeyName(10, "templateListSmall.png");
            this.imageList.Images.SetKeyName(11, "logo.ico");

            // createTemplateRibbonButton
            this.createTemplateRibbonButton.Caption = "Create Mail Merge Template";
            this.createTemplateRibbonButton.Id = "adxRibbonButton_a34488b1212a4d4793bfbfed15cf2418";
            this.createTemplateRibbonButton.Image = 2;
            this.createTemplateRibbonButton.ImageList = this.imageList;
            this.createTemplateRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.createTemplateRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.createTemplateRibbonButton.ScreenTip = "Create Mail Merge Template";
            this.createTemplateRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.createTemplateRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.createTemplateRibbonButton_OnClick);

            // templistRibbonButton
            this.templistRibbonButton.Caption = "Merge Templates";
            this.templistRibbonButton.Id = "adxRibbonButton_b168edcd61274902a92e77a8732e2928";
            this.templistRibbonButton.Image = 9;
            this.templistRibbonButton.ImageList = this.imageList;
            this.templistRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.templistRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.templistRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.templistRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.templistRibbonButton_OnClick);

            // feedbackRibbonButton
            this.feedbackRibbonButton.Caption = "Feedback";
            this.feedbackRibbonButton.Id = "adxRibbonButton_8e3a3b856f9e4534a360e353e6348afd";
            this.feedbackRibbonButton.Image = 5;
            this.feedbackRibbonButton.ImageList = this.imageList;
            this.feedbackRibbonButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.feedbackRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.feedbackRibbonButton.ScreenTip = "Feedback";
            this.feedbackRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.feedbackRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.feedbackRibbonButton_OnClick);

            // helpRibbonSplitButton
            this.helpRibbonSplitButton.Caption = "Help";
            this.helpRibbonSplitButton.Controls.Add(this.helpRibbonMenu);
            this.helpRibbonSplitButton.Id = "adxRibbonSplitButton_b56abf0964d649ff9ce3ff9b098994cb";
            this.helpRibbonSplitButton.Image = 6;
            this.helpRibbonSplitButton.ImageList = this.imageList;
            this.helpRibbonSplitButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.helpRibbonSplitButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.helpRibbonSplitButton.ScreenTip = "Help";
            this.helpRibbonSplitButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.helpRibbonSplitButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.helpRibbonSplitButton_OnClick);

            // helpRibbonMenu
            this.helpRibbonMenu.Caption = "Help";
            this.helpRibbonMenu.Controls.Add(this.helpRibbonButton);
            this.helpRibbonMenu.Controls.Add(this.aboutRibbonButton);
            this.helpRibbonMenu.Id = "adxRibbonMenu_8a6ce97269e54784b1517ada79072654";
            this.helpRibbonMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.helpRibbonMenu.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.helpRibbonMenu.ScreenTip = "Help";

            // helpRibbonButton
            this.helpRibbonButton.Caption = "Help";
            this.helpRibbonButton.Id = "adxRibbonButton_45d7b2d437694bad919beedac2e4f479";
            this.helpRibbonButton.Image = 6;
            this.helpRibbonButton.ImageList = this.imageList;
            this.helpRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.helpRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.helpRibbonButton.ScreenTip = "Help";
            this.helpRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.helpRibbonButton_OnClick);

            // aboutRibbonButton
            this.aboutRibbonButton.Caption = "About";
            this.aboutRibbonButton.Id = "adxRibbonButton_a85e0de40aff479d8a9f82424fc1401b";
            this.aboutRibbonButton.Image = 7;
            this.aboutRibbonButton.ImageList = this.imageList;
            this.aboutRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.aboutRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.aboutRibbonButton.ScreenTip = "About";
            this.aboutRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButton1_OnClick);

            // garderixCommandBar
            this.garderixCommandBar.CommandBarName = "garderixCommandBar";
            this.garderixCommandBar.CommandBarTag = "47561940-5437-47de-9b4a-61c7566bd472";
            this.garderixCommandBar.Controls.Add(this.adxCommandBarButtonLogo);
            this.garderixCommandBar.Controls.Add(this.startMailMergeCommandBarButton);
            this.garderixCommandBar.Controls.Add(this.createTemplateCommandBarButton);
            this.garderixCommandBar.Controls.Add(this.templateListCommandBarButton);
            this.garderixCommandBar.Controls.Add(this.feedbackCommandBarButton);
            this.garderixCommandBar.Controls.Add(this.helpCommandBarPopup);
            this.garderixCommandBar.UpdateCounter = 8;

            // adxCommandBarButtonLogo
            this.adxCommandBarButtonLogo.Caption = "Prilanor Radius Mail Merge";
            this.adxCommandBarButtonLogo.ControlTag = "39ed0d42-5dd0-4d82-b9ad-c304e05e75ea";
            this.adxCommandBarButtonLogo.DisableStandardAction = true;
            this.adxCommandBarButtonLogo.Image = 11;
            this.adxCommandBarButtonLogo.ImageList = this.imageList;
            this.adxCommandBarButtonLogo.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCommandBarButtonLogo.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.adxCommandBarButtonLogo.TooltipText = "Prilanor Radius Mail Merge";
            this.adxCommandBarButtonLogo.UpdateCounter = 9;

            // startMailMergeCommandBarButton
            this.startMailMergeCommandBarButton.Caption = "Start Mail Merge";
            this.startMailMergeCommandBarButton.ControlTag = "2f745a6a-2cec-43f5-8f0e-d16e060c7cf4";
            this.startMailMergeCommandBarButton.Image = 0;
            this.startMailMergeCommandBarButton.ImageList = this.imageList;
            this.startMailMergeCommandBarButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.startMailMergeCommandBarButton.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.startMailMergeCommandBarButton.TooltipText = "Start Mail Merge";
            this.startMailMergeCommandBarButton.UpdateCounter = 12;
            this.startMailMergeCommandBarButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.startMailMergeCommandBarButton_Click);

            // createTemplateCommandBarButton
            this.createTemplateCommandBarButton.Caption = "Create Mail Merge Template";
            this.createTemplateCommandBarButton.ControlTag = "96c8bd05-57bc-4e27-835e-a5dd6165703a";
            this.createTemplateCommandBarButton.Image = 3;
            this.createTemplateCommandBarButton.ImageList = this.imageList;
            this.createTemplateCommandBarButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.createTemplateCommandBarButton.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.createTemplateCommandBarButton.TooltipText = "Create Mail Merge Template";
            this.createTemplateCommandBarButton.UpdateCounter = 10;
            this.createTemplateCommandBarButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.createTemplateCommandBarButton_Click);

            // templateListCommandBarButton
            this.templateListCommandBarButton.Caption = "Merge Templates";
            this.templateListCommandBarButton.ControlTag = "d8144a67-d175-4dfa-bec8-7aa16d55a7ac";
            this.templateListCommandBarButton.Image = 10;
            this.templateListCommandBarButton.ImageList = this.imageList;
            this.templateListCommandBarButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.templateListCommandBarButton.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.templateListCommandBarButton.UpdateCounter = 8;
            this.templateListCommandBarButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.templateListCommandBarButton_Click);

            // feedbackCommandBarButton
            this.feedbackCommandBarButton.Caption = "Feedback";
            this.feedbackCommandBarButton.ControlTag = "18080f0c-87ce-43ab-b0a2-31b45d6d756e";
            this.feedbackCommandBarButton.Image = 5;
            this.feedbackCommandBarButton.ImageList = this.imageList;
            this.feedbackCommandBarButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.feedbackCommandBarButton.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.feedbackCommandBarButton.TooltipText = "Feedback";
            this.feedbackCommandBarButton.UpdateCounter = 12;
            this.feedbackCommandBarButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.feedbackCommandBarButton_Click);

            // helpCommandBarPopup
            this.helpCommandBarPopup.Caption = "Help";
            this.helpCommandBarPopup.Controls.Add(this.helpCommandBarButton);
            this.helpCommandBarPopup.Controls.Add(this.aboutCommandBarButton);
            this.helpCommandBarPopup.ControlTag = "804128af-e059-4153-9c9b-08fc5d0bd84c";
            this.helpCommandBarPopup.TooltipText = "Help";
            this.helpCommandBarPopup.UpdateCounter = 7;

            // helpCommandBarButton
            this.helpCommandBarButton.Caption = "Help";
            this.helpCommandBarButton.ControlTag = "fdd8ba93-26b0-48b1-8cd4-552b69052d7c";
            this.helpCommandBarButton.Image = 6;
            this.helpCommandBarButton.ImageList = this.imageList;
            this.helpCommandBarButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.helpCommandBarButton.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.helpCommandBarButton.TooltipText = "Help";
            this.helpCommandBarButton.UpdateCounter = 9;
            this.helpCommandBarButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.helpCommandBarButton_Click_1);

            // aboutCommandBarButton
            this.aboutCommandBarButton.Caption = "About";
            this.aboutCommandBarButton.ControlTag = "73df7e86-c736-4c4e-b73f-a4e7757d6302";
            this.aboutCommandBarButton.Image = 7;
            this.aboutCommandBarButton.ImageList = this.imageList;
            this.aboutCommandBarButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.aboutCommandBarButton.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.aboutCommandBarButton.TooltipText = "About";
            this.aboutCommandBarButton.UpdateCounter = 8;
            this.aboutCommandBarButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.aboutCommandBarButton_Click_1);

            // mailMergeTaskPanesManager
            this.mailMergeTaskPanesManager.ADXBeforeTaskPaneInstanceCreate += new AddinExpress.WD.ADXBeforeTaskPaneInstanceCreateEventHandler(this.mailMergeTaskPanesManager_ADXBeforeTaskPaneInstanceCreate);
            this.mailMergeTaskPanesManager.SetOwner(this);

            // AddinModule
            this.AddinName = "MailMergePlugin";
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaWord;
            this.OnTaskPaneAfterShow += new AddinExpress.MSO.ADXTaskPaneAfterShow_EventHandler(this.AddinModule_OnTaskPaneAfterShow);
            this.OnTaskPaneAfterCreate += new AddinExpress.MSO.ADXTaskPaneAfterCreate_EventHandler(this.AddinModule_OnTaskPaneAfterCreate);
            this.OnTaskPaneBeforeShow += new AddinExpress.MSO.ADXTaskPaneBeforeShow_EventHandler(this.AddinModule_OnTaskPaneBeforeShow);
            this.OnTaskPaneBeforeCreate += new AddinExpress.MSO.ADXTaskPaneBeforeCreate_EventHandler(this.AddinModule_OnTaskPaneBeforeCreate);
        }

        /// <summary>
        /// Creates the container on demand when it is null, so callers always receive a non-null
        /// container.
        /// </summary>
        public override System.ComponentModel.IContainer GetContainer()
        {
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }
            return components;
        }

        /// <summary>
        /// .NET calls this when the assembly is registered for COM; the base ADXRegister does the
        /// add-in registration for type t.
        /// </summary>
        [ComRegisterFunction()]
        public static void AddinRegister(Type t)
        {
            ADXRegister(t);
        }

        /// <summary>
        /// Counterpart run on COM unregistration; it hands type t to the base ADXUnregister.
        /// </summary>
        [ComUnregisterFunction()]
        public static void AddinUnregister(Type t)
        {
            ADXUnregister(t);
        }

        /// <summary>
        /// Only defers to the base, which removes the controls this add-in installed.
        /// </summary>
        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        #region Current Class Instance & Host Application Object Members

        /// <summary>
        /// Casts the base module's static instance with "as", so it returns null if that instance
        /// is not an AddinModule.
        /// </summary>
        public static AddinModule CurrentInstance
        {
            get
            {
                return ADXAddinModule.CurrentInstance as AddinModule;
            }
        }

        /// <summary>
        /// Returns the host application as Word's application interface, or null if the host is not
        /// Word.
        /// </summary>
        public Word._Application WordApp
        {
            get
            {
                return HostApplication as Word._Application;
            }
        }

     

        

        #endregion

        #region ADXAddinModule events handlers

        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
        }

        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
        }

        private void AddinModule_AddinFinalize(object sender, EventArgs e)
        {
        }

        #endregion

      

       

       

        private void aboutRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            classes.Message.showAbout();
        }

        /// <summary>
        /// The redirect action is stored before the login check, so it stays set while the login
        /// pane is open; it is cleared only on the logged-in path. The wait cursor set here is put
        /// back by the finally block.
        /// </summary>
        private void createTemplateRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {

            if (!CommonUtil.hasAppRequiredDotNetVersion())
            {
                classes.Message.showDotNetVersionNotMetMessage();
                return;

            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
           FileUtil.checkActiveDocument();

     
           
            classes.Properties.Instance.setRedirectAction(Constants.CREATE_TEMPLATE);

            try
            {

                if (!classes.CommonUtil.isLoggedIn())
                {


                    showMailMergeLoginTaskPane();


                }
                else
                {

                    classes.Properties.Instance.setRedirectAction(null);

                    // Removes the template pane before the create pane opens. Passing false makes
                    // showCreateMailMergeTemplateTaskPane close all open documents first.
                    hideMailMergeTemplateTaskPane();

                    showCreateMailMergeTemplateTaskPane(false);



                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

           
        }




        /// <summary>
        /// Same flow as the create button, using the run-merge redirect action. When logged in, it
        /// removes the create pane and opens the modal template list.
        /// </summary>
        private void startMailMergeRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {

            if (!CommonUtil.hasAppRequiredDotNetVersion())
            {
                classes.Message.showDotNetVersionNotMetMessage();
                return;

            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            classes.Properties.Instance.setRedirectAction(Constants.RUN_MAIL_MERGE);

            try
            {
                if (!classes.CommonUtil.isLoggedIn())
                {


                    showMailMergeLoginTaskPane();


                }
                else
                {

                    classes.Properties.Instance.setRedirectAction(null);

                    hideCreateMailMergeTemplateTaskPane();

                    launchMailMergeTemplateList();
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            }

          
           
            
        }

        /// <summary>
        /// fromEditAction true skips closing documents, so a template just opened for editing stays
        /// open; false closes every open document first. The item is configured on every call
        /// (right docked, drag only to the right, header always shown). TaskPaneClassName must be
        /// the full type name of the pane class to create. It is then added to the manager and
        /// shown.
        /// </summary>
        public void showCreateMailMergeTemplateTaskPane(bool fromEditAction)
        {
            if (!fromEditAction)
            {

                FileUtil.closeAllOpenDocuments();

            }
            
           FileUtil.checkActiveDocument();

            this.createMailMergeTemplateTaskPanesCollectionItem.AllowedDropPositions = AddinExpress.WD.ADXWordAllowedDropPositions.adxAllowRight;
            this.createMailMergeTemplateTaskPanesCollectionItem.AlwaysShowHeader = true;
            this.createMailMergeTemplateTaskPanesCollectionItem.IsDragDropAllowed = true;
            this.createMailMergeTemplateTaskPanesCollectionItem.Position = AddinExpress.WD.ADXWordTaskPanePosition.adxWordTaskPaneRight;
            this.createMailMergeTemplateTaskPanesCollectionItem.TaskPaneClassName = "MailMergePlugin.CreateMailMergeTemplateTaskPane";
            this.createMailMergeTemplateTaskPanesCollectionItem.UseOfficeThemeForBackground = true;
            this.createMailMergeTemplateTaskPanesCollectionItem.RestoreFromMinimizedState = true;

            this.mailMergeTaskPanesManager.Items.Add(createMailMergeTemplateTaskPanesCollectionItem);

            this.createMailMergeTemplateTaskPanesCollectionItem.ShowTaskPane();
        }


        /// <summary>
        /// Hides the pane by removing its item from the manager;
        /// showCreateMailMergeTemplateTaskPane adds it back.
        /// </summary>
        public void hideCreateMailMergeTemplateTaskPane()
        {


            this.mailMergeTaskPanesManager.Items.Remove(createMailMergeTemplateTaskPanesCollectionItem);




        }




        /// <summary>
        /// Configured and shown the same way as the create pane, but with the login pane class. The
        /// recorded redirect action is left untouched here.
        /// </summary>
        public void showMailMergeLoginTaskPane()
        {
            this.mailMergeLoginTaskPanesCollectionItem.AllowedDropPositions = AddinExpress.WD.ADXWordAllowedDropPositions.adxAllowRight;
            this.mailMergeLoginTaskPanesCollectionItem.AlwaysShowHeader = true;
            this.mailMergeLoginTaskPanesCollectionItem.IsDragDropAllowed = true;
            this.mailMergeLoginTaskPanesCollectionItem.Position = AddinExpress.WD.ADXWordTaskPanePosition.adxWordTaskPaneRight;
            this.mailMergeLoginTaskPanesCollectionItem.TaskPaneClassName = "MailMergePlugin.LoginMailMergeTaskPane";
            this.mailMergeLoginTaskPanesCollectionItem.UseOfficeThemeForBackground = true;
            this.mailMergeLoginTaskPanesCollectionItem.RestoreFromMinimizedState = true;

            this.mailMergeTaskPanesManager.Items.Add(mailMergeLoginTaskPanesCollectionItem);

            this.mailMergeLoginTaskPanesCollectionItem.ShowTaskPane();
        }

        /// <summary>
        /// Removes the login item; launchMailMergeTemplateList calls this before it opens its
        /// dialog.
        /// </summary>
        public void hideMailMergeLoginTaskPane()
        {

            this.mailMergeTaskPanesManager.Items.Remove(mailMergeLoginTaskPanesCollectionItem);

        }

        /// <summary>
        /// Same configure, add and show sequence, for the template pane class.
        /// </summary>
        public void showMailMergeTemplateTaskPane()
        {
            this.showMailMergeTemplateTaskPanesCollectionItem.AllowedDropPositions = AddinExpress.WD.ADXWordAllowedDropPositions.adxAllowRight;
            this.showMailMergeTemplateTaskPanesCollectionItem.AlwaysShowHeader = true;
            this.showMailMergeTemplateTaskPanesCollectionItem.IsDragDropAllowed = true;
            this.showMailMergeTemplateTaskPanesCollectionItem.Position = AddinExpress.WD.ADXWordTaskPanePosition.adxWordTaskPaneRight;
            this.showMailMergeTemplateTaskPanesCollectionItem.TaskPaneClassName = "MailMergePlugin.ShowMailMergeTemplateTaskPane";
            this.showMailMergeTemplateTaskPanesCollectionItem.UseOfficeThemeForBackground = true;
            this.showMailMergeTemplateTaskPanesCollectionItem.RestoreFromMinimizedState = true;

            this.mailMergeTaskPanesManager.Items.Add(showMailMergeTemplateTaskPanesCollectionItem);

            this.showMailMergeTemplateTaskPanesCollectionItem.ShowTaskPane();
        }

        public void hideMailMergeTemplateTaskPane()
        {

            this.mailMergeTaskPanesManager.Items.Remove(showMailMergeTemplateTaskPanesCollectionItem);

        }



       

        private void AddinModule_OnTaskPaneBeforeCreate(object sender, ADXTaskPaneCreateEventArgs e)
        {

        }

        private void AddinModule_OnTaskPaneBeforeShow(object sender, ADXTaskPaneShowEventArgs e)
        {

        }

        private void AddinModule_OnTaskPaneAfterShow(object sender, AddinExpress.MSO.ADXTaskPane.ADXCustomTaskPaneInstance instance)
        {

        }

        private void AddinModule_OnTaskPaneAfterCreate(object sender, AddinExpress.MSO.ADXTaskPane.ADXCustomTaskPaneInstance instance, object control)
        {
           
        }

        private void mailMergeTaskPanesManager_ADXBeforeTaskPaneInstanceCreate(object sender, ADXBeforeTaskPaneInstanceCreateEventArgs e)
        {

        }

        private void aboutRibbonButton_OnClick_1(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            classes.Message.showAbout();
        }

        /// <summary>
        /// Uses the feedback redirect action. When logged in it shows the Feedback form modally and
        /// disposes it once the dialog closes.
        /// </summary>
        private void feedbackRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {

            if (!CommonUtil.hasAppRequiredDotNetVersion())
            {
                classes.Message.showDotNetVersionNotMetMessage();
                return;

            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            classes.Properties.Instance.setRedirectAction(Constants.SEND_FEEDBACK);

            try
            {
                if (!classes.CommonUtil.isLoggedIn())
                {


                    showMailMergeLoginTaskPane();


                }
                else
                {

                    classes.Properties.Instance.setRedirectAction(null);


                    Feedback feedbackForm = new Feedback();
                    feedbackForm.ShowDialog();
                    feedbackForm.Dispose();

                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }



        }

        /// <summary>
        /// Command bar twin of startMailMergeRibbonButton_OnClick, with the same steps in the same
        /// order.
        /// </summary>
        private void startMailMergeCommandBarButton_Click(object sender)
        {
            if (!CommonUtil.hasAppRequiredDotNetVersion())
            {
                classes.Message.showDotNetVersionNotMetMessage();
                return;

            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            classes.Properties.Instance.setRedirectAction(Constants.RUN_MAIL_MERGE);

            try
            {

                if (!classes.CommonUtil.isLoggedIn())
                {


                    showMailMergeLoginTaskPane();


                }
                else
                {

                    classes.Properties.Instance.setRedirectAction(null);

                    hideCreateMailMergeTemplateTaskPane();

                    launchMailMergeTemplateList();
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            }

        }

        /// <summary>
        /// Command bar twin of createTemplateRibbonButton_OnClick, except that the ribbon version
        /// calls FileUtil.checkActiveDocument before the login check.
        /// </summary>
        private void createTemplateCommandBarButton_Click(object sender)
        {
            if (!CommonUtil.hasAppRequiredDotNetVersion())
            {
                classes.Message.showDotNetVersionNotMetMessage();
                return;

            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            classes.Properties.Instance.setRedirectAction(Constants.CREATE_TEMPLATE);

            try
            {
                if (!classes.CommonUtil.isLoggedIn())
                {


                    showMailMergeLoginTaskPane();


                }
                else
                {

                    classes.Properties.Instance.setRedirectAction(null);

                    hideMailMergeTemplateTaskPane();

                    showCreateMailMergeTemplateTaskPane(false);



                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

        }

        /// <summary>
        /// Command bar twin of feedbackRibbonButton_OnClick.
        /// </summary>
        private void feedbackCommandBarButton_Click(object sender)
        {

            if (!CommonUtil.hasAppRequiredDotNetVersion())
            {
                classes.Message.showDotNetVersionNotMetMessage();
                return;

            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            classes.Properties.Instance.setRedirectAction(Constants.SEND_FEEDBACK);

            try
            {
                if (!classes.CommonUtil.isLoggedIn())
                {


                    showMailMergeLoginTaskPane();


                }
                else
                {

                    classes.Properties.Instance.setRedirectAction(null);


                    Feedback feedbackForm = new Feedback();
                    feedbackForm.ShowDialog();
                    feedbackForm.Dispose();

                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }



        }

        private void aboutCommandBarButton_Click(object sender)
        {
            classes.Message.showAbout();
        }

        /// <summary>
        /// Handler wired to the About ribbon button in InitializeComponent.
        /// </summary>
        private void adxRibbonButton1_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            classes.Message.showAbout();
        }

        private void helpCommandBarButton_Click(object sender)
        {
           
        }

        /// <summary>
        /// Handler wired to the command bar About entry.
        /// </summary>
        private void aboutCommandBarButton_Click_1(object sender)
        {
            classes.Message.showAbout();
        }

        private void helpRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            launchHelpBrowser();
        }

        /// <summary>
        /// Process.Start given a URL opens it with the shell's default handler, normally the
        /// default web browser.
        /// </summary>
        private void launchHelpBrowser()
        {
            System.Diagnostics.Process.Start("http://library.mailmergehelp.example/index.php?title=Mail_Merge_Plugin");
        }

        private void helpCommandBarButton_Click_1(object sender)
        {
            launchHelpBrowser();
        }

        /// <summary>
        /// Both the split button's main part and the Help entry in its menu open the same help
        /// page.
        /// </summary>
        private void helpRibbonSplitButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            launchHelpBrowser();
        }

        /// <summary>
        /// Unlike the other commands, this one sets no wait cursor and has no try/finally. When the
        /// user is not logged in it returns right after showing the login pane, leaving the
        /// template-list action recorded.
        /// </summary>
        private void templistRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            if (!CommonUtil.hasAppRequiredDotNetVersion())
            {
                classes.Message.showDotNetVersionNotMetMessage();
                return;

            }

            classes.Properties.Instance.setRedirectAction(Constants.TEMPLATE_LIST);

            if (!classes.CommonUtil.isLoggedIn())
            {

                showMailMergeLoginTaskPane();
                return;


            }
         

            launchMailMergeTemplateList();
            
        }

        /// <summary>
        /// Clears all three panes, then shows the list modally and branches on its action string
        /// after the dialog closes. The comparisons are exact and case-sensitive. Any other value,
        /// including null, matches no branch, so the method just disposes the form.
        /// </summary>
        public void launchMailMergeTemplateList()
        {
            hideMailMergeLoginTaskPane();

            hideMailMergeTemplateTaskPane();

            hideCreateMailMergeTemplateTaskPane();   

            MailMergeTemplateList mailMergeTemplateListForm = new MailMergeTemplateList();
            try
            {
                mailMergeTemplateListForm.ShowDialog();


                if ("Edit".Equals(mailMergeTemplateListForm.getAction()))
                {

                    // Opens the chosen template for the user first, then shows the create pane
                    // with true so that document is not closed. It then fetches the template's
                    // details over SOAP and copies the description into the pane. The pane must
                    // already be shown before setTemplateDescription runs.
                    FileUtil.getTemplateFileAndOpen(mailMergeTemplateListForm.getTemplateFileName(), classes.Properties.Instance.getUserId());

                    showCreateMailMergeTemplateTaskPane(true);

                    SoapAccess soapAccess = new SoapAccess();

                    MailMergeServiceReference.MailMergeTemplate mailMergeTemplate = soapAccess.getTemplateInfoByName(mailMergeTemplateListForm.getTemplateFileName(), classes.Properties.Instance.getUserId());

                    setTemplateDescription(mailMergeTemplate.description);
               





                




                }
                else if ("Start Mail Merge".Equals(mailMergeTemplateListForm.getAction()))
                {

                    // Opens the merge dialog for the selected template file name and disposes it
                    // after it closes.
                    CreateMailMergeDocument createMailMergeDocument = new CreateMailMergeDocument(mailMergeTemplateListForm.getTemplateFileName());
                    createMailMergeDocument.ShowDialog();
                    createMailMergeDocument.Dispose();

                                

                }
                else if ("Create Mail Merge Template".Equals(mailMergeTemplateListForm.getAction()))
                {
                    // Repeats the logged-in path of the create button: clear the redirect action,
                    // remove the template pane, then show the create pane after closing open
                    // documents.
                    classes.Properties.Instance.setRedirectAction(null);

                    hideMailMergeTemplateTaskPane();

                    showCreateMailMergeTemplateTaskPane(false);

                
                }
            }
            finally
            {
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
                // once its action and file name have been read, or a step above has failed.
                mailMergeTemplateListForm.Dispose();
            }

            
        }

        /// <summary>
        /// Command bar twin of templistRibbonButton_OnClick.
        /// </summary>
        private void templateListCommandBarButton_Click(object sender)
        {

            if (!CommonUtil.hasAppRequiredDotNetVersion())
            {
                classes.Message.showDotNetVersionNotMetMessage();
                return;

            }

            classes.Properties.Instance.setRedirectAction(Constants.TEMPLATE_LIST);

            if (!classes.CommonUtil.isLoggedIn())
            {

                showMailMergeLoginTaskPane();
                return;


            }


            launchMailMergeTemplateList();
        }


        /// <summary>
        /// Requires the create-template pane to be currently shown, because it casts that item's
        /// current pane instance to CreateMailMergeTemplateTaskPane. The Edit branch above ensures
        /// this by calling showCreateMailMergeTemplateTaskPane(true) first.
        /// </summary>
        public void setTemplateDescription(string templateDescription)
        {
          
            ((CreateMailMergeTemplateTaskPane)this.createMailMergeTemplateTaskPanesCollectionItem.CurrentTaskPaneInstance).setTemplateDescription(templateDescription);
        }
    }

    
}

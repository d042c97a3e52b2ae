/*
 * Builds a multi-step wizard as a composite web control. Each entry in WizardSteps gets a
 * MultiView view, placed after a leading empty view and filled with the user control at the
 * entry's Url. The context-filtered Step entries also get tabs and Previous/Next buttons. Button
 * clicks, tab clicks and the public methods all pass through OpenStep or OpenView into
 * SetWizardStep. That method raises StepChanging, validates, unloads the old step control, records
 * the active and previous step in ViewState, raises StepChanged, loads the new control, and then
 * refreshes the tabs, the view and the buttons. Step numbers are 1-based positions in
 * ContextSteps, while view indexes are WizardSteps positions plus one. Client-side group
 * validation writes its result into a hidden field, which IsStepValid reads on postback.
 */
using DevExpress.Web.ASPxTabControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web;
using System.Runtime.InteropServices;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Summary for WizardHeader
    /// </summary>
    [DefaultProperty("WizardSteps")]
    [ToolboxData("<{0}:QuickWizard runat=server></{0}:QuickWizard>")]
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class QuickWizard : CompositeControl
    {
        #region Controls
        /// <summary>
        /// CreateChildControls gives this field a static client ID, so the generated scripts can
        /// find it as 'hdfRequiredField'. IsStepValid reads back the result of client validation
        /// from it.
        /// </summary>
        System.Web.UI.WebControls.HiddenField hdfRequiredField = ControlHelper.Create<System.Web.UI.WebControls.HiddenField>("hdfRequiredField");
        DevExpress.Web.ASPxTabControl.ASPxTabControl tbcWizard;
        Button btnPrevious;
        Button btnNext;
        MultiView mtvWizard;
        #endregion
        #region Events
        public event WizardStepChangedEventHandler StepChanged;
        public event WizardStepChangingEventHandler StepChanging;
        public event WizardStepValidateEventHandler StepValidating;
        public event WizardStepLoadEventHandler StepLoad;
        public event WizardStepUnloadEventHandler StepUnload;
        #endregion
        #region Fields
        private List<QuickWizardStep> _wizardSteps;
        private ITemplate _headerTemplate;
        private TemplateWizardHeaderContainer _container;
        #endregion
        #region ViewState
        [Bindable(true), Category("Behavior"), Localizable(true)]
        public EnumWizardMode WizardMode
        {
            // Stored under the ViewState key "WizardType" and converted back with
            // EnumHelper.GetEnumByValue.
            get { return EnumHelper.GetEnumByValue<EnumWizardMode>(ViewState["WizardType"]); }
            set { ViewState["WizardType"] = value; }
        }
        [Bindable(true), Category("Behavior"), Localizable(true)]
        public EnumWizardTabType TabType
        {
            get { return EnumHelper.GetEnumByValue<EnumWizardTabType>(ViewState["TabType"]); }
            set { ViewState["TabType"] = value; }
        }
        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string ValidationGroup
        {
            get { return ConvertHelper.ToString(ViewState["ValidationGroup"]); }
            set { ViewState["ValidationGroup"] = value; }
        }
        [Bindable(true), Category("Behavior"), DefaultValue(true), Localizable(true)]
        public bool ShowNavigationButtons
        {
            get { return ConvertHelper.ConvertTo<bool>(ViewState["ShowNavigationButtons"], true); }
            set { ViewState["ShowNavigationButtons"] = value; }
        }
        [Bindable(true), Category("Behavior"), DefaultValue(true), Localizable(true)]
        public bool ShowNavigationBar
        {
            get { return ConvertHelper.ConvertTo<bool>(ViewState["ShowNavigationBar"], true); }
            set { ViewState["ShowNavigationBar"] = value; }
        }
        [Bindable(true), Category("Behavior"), DefaultValue(6), Localizable(true)]
        public int TabBreakCount
        {
            // Defaults to 6. SetTabPages marks every TabBreakCount-th tab as a new line and
            // justifies the tabs once there are at least this many. It must be nonzero, because it
            // is used as a modulus divisor.
            get { return ConvertHelper.ConvertTo<int>(ViewState["TabBreakCount"], 6); }
            set { ViewState["TabBreakCount"] = value; }
        }
        [Bindable(true), Category("Behavior"), Localizable(true)]
        public string CurrentContext
        {
            get { return ViewState["CurrentContext"].AsString(); }
            // Assignment goes through SetWizardContext. The value is stored only in Context tab
            // mode, and only when it differs from the current context, so in Standard mode the
            // assignment has no effect.
            set { SetWizardContext(value); }
        }
        [Bindable(true), Category("Data"), DefaultValue(0), Localizable(true)]
        public int ActiveStepNumber
        {
            // Returns -1 until a step has been recorded. OpenView also records -1, so the value is
            // -1 while a View entry is shown. SetWizardStep treats any value of 0 or less as "no
            // step set before".
            get { return ConvertHelper.ConvertTo<int>(ViewState["ActiveStepNumber"], -1); }
        }
        [Bindable(true), Category("Data"), DefaultValue(0), Localizable(true)]
        public int PreviousStepNumber
        {
            get { return ConvertHelper.ConvertTo<int>(ViewState["PreviousStepNumber"], -1); }
        }
        [Bindable(true), Category("Data"), Localizable(false)]
        public QuickWizardStep PreviousStep
        {
            get { return ViewState["PreviousStep"].CastAs<QuickWizardStep>(); }
        }
        [Bindable(true), Category("Data"), Localizable(false)]
        public QuickWizardStep ActiveStep
        {
            // The whole QuickWizardStep object is kept in ViewState, so it must be storable there.
            get { return ViewState["ActiveStep"].CastAs<QuickWizardStep>(); }
        }
        [Bindable(true), Category("Data"), DefaultValue(0), Localizable(true)]
        public bool IsStepValid
        {
            // Returns true when the hidden field holds nothing convertible to bool. With no
            // ValidationGroup, no script writes the field, so steps always pass the client check.
            get { return ((object)hdfRequiredField.Value).ConvertTo<bool>(true); }
        }
        #endregion
        #region Property
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<QuickWizardStep> WizardSteps
        {
            get
            {
                if (_wizardSteps.HasNotItems())
                {
                    _wizardSteps = new List<QuickWizardStep>();
                }
                return _wizardSteps;
            }
            set
            {
                _wizardSteps = value;
            }
        }
        public List<QuickWizardStep> ContextSteps
        {
            get
            {
                // Only entries of type Step take part in numbering; in Standard tab mode the
                // context filter is skipped. The stable OrderBy puts non-optional steps first and
                // keeps declaration order within each group.
                var query = WizardSteps.Where(x => x.StepType == EnumQuickStepType.Step
                    && (TabType == EnumWizardTabType.Standard || x.IsContextValid(CurrentContext))).OrderBy(x => x.Optional);

                // Rebuilt on every read, so step numbers shift as soon as CurrentContext changes.
                // For example, declared steps A (optional), B and C number as B=1, C=2, A=3.
                return query.ToList();
            }
        }
        public List<QuickWizardStep> Views
        {
            get
            {
                // View entries are reached only by ID through GoToView; they get no number and no
                // tab.
                var query = WizardSteps.Where(x => x.StepType == EnumQuickStepType.View);

                return query.ToList();
            }
        }
        #endregion
        #region Templates
        [TemplateContainer(typeof(QuickWizard))]
        [Browsable(false)]
        [TemplateInstance(TemplateInstance.Multiple)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DefaultValue(typeof(ITemplate), "")]
        protected ITemplate HeaderTemplate
        {
            get { return _headerTemplate; }
            // The template is instantiated into TemplateContainer when it is assigned.
            // CreateChildControls adds that container first, ahead of the hidden field and the
            // wrapper.
            set
            {
                _headerTemplate = value;
                _headerTemplate.InstantiateIn(TemplateContainer);
            }
        }

        protected TemplateWizardHeaderContainer TemplateContainer
        {
            get
            {
                if (_container.IsNull())
                {
                    _container = new TemplateWizardHeaderContainer();
                }

                return _container;
            }
        }
        #endregion
        #region LifeCycle
        protected override void OnLoad(EventArgs e)
        {
            // On the first request, Cancel resets every context step control and opens step 1. On
            // postbacks, the step state comes back from ViewState instead.
            if (!HttpHelper.Page.IsPostBack)
            {
                Cancel();
            }

            base.OnLoad(e);
        }

        protected override void CreateChildControls()
        {
            // Children are rebuilt from scratch: event handlers are reattached, and LoadWizard
            // loads each step's user control again from its Url.
            Controls.Clear();

            var generic = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-Wizard-Wrapper");
            hdfRequiredField.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            this.Controls.Add(hdfRequiredField);
            tbcWizard = ControlHelper.Create<DevExpress.Web.ASPxTabControl.ASPxTabControl>("tbcWizard");
            tbcWizard.TabClick += tbcWizard_TabClick;
            tbcWizard.Width = Unit.Percentage(100);
            btnPrevious = ControlHelper.Create<Button>("btnPrevious");
            btnPrevious.CssClass = "Pridemex-Wizard-Previous";
            btnPrevious.Click += this.btnPrevious_Click;
            btnPrevious.ImageUrl = ResourceHelper.GetImageResourceUrl(this, "bt-return.png");
            btnNext = ControlHelper.Create<Button>("btnNext");
            btnNext.CssClass = "Pridemex-Wizard-Next";
            btnNext.Click += this.btnNext_Click;
            btnNext.ImageUrl = ResourceHelper.GetImageResourceUrl(this, "bt-next.png");
            mtvWizard = ControlHelper.Create<MultiView>("mtvWizard");

            // Index 0 puts the header container ahead of the hidden field added above.
            Controls.AddAt(0, TemplateContainer);
            generic.Controls.Add(tbcWizard);
            generic.Controls.Add(btnPrevious);
            generic.Controls.Add(btnNext);
            generic.Controls.Add(mtvWizard);

            LoadWizard();
            Controls.Add(generic);
            base.CreateChildControls();
        }
        #endregion
        #region Methods
        public void GoToStep(int number, bool unloadStep = true)
        {
            // Neither choice validates. Passing unloadStep false maps to Unchange, which skips
            // unloading the step being left.
            OpenStep(number, unloadStep ? EnumControlActions.Nothing : EnumControlActions.Unchange);
        }
        public void GoToView(string id, bool unloadStep = true)
        {
            OpenView(id, unloadStep ? EnumControlActions.Nothing : EnumControlActions.Unchange);
        }
        /// <summary>
        /// Stops at ContextSteps.Count. For example, on step 3 of 3, Next reopens step 3; since the
        /// ID is the same, no change events fire, but the step's control is unloaded and loaded
        /// again.
        /// </summary>
        public void Next(bool validate = false)
        {
            int number = ActiveStepNumber;
            if (number < ContextSteps.Count)
            {
                number++;
            }
            OpenStep(number, validate ? EnumControlActions.Validate : EnumControlActions.Nothing);
        }
        public void Previous(bool validate = false)
        {
            int number = ActiveStepNumber;
            if (number > 1)
            {
                number--;
            }
            // Floors at step 1, so Previous on step 1 reopens step 1.
            OpenStep(number, validate ? EnumControlActions.Validate : EnumControlActions.Nothing);
        }
        public void Start()
        {
            int number = 1;
            // Unchange means the step currently open is not unloaded before step 1 loads.
            OpenStep(number, EnumControlActions.Unchange);
        }
        public void Cancel()
        {
            CancelAllStep();
            // Every context step control is cancelled first. Opening step 1 with the Nothing
            // action then also unloads the current step's control.
            OpenStep(1);
        }
        public void CancelStep()
        {
            CancelWizardStep(ActiveStep);
        }
        public void Finish()
        {
            // Step numbers are 1-based, so Count is the last context step.
            var index = ContextSteps.Count;
            // With no context steps, Count is 0, and OpenStep maps 0 to index 0, where it finds
            // nothing and opens a blank placeholder step.
            OpenStep(index);
        }
        public void LoadStep()
        {
            LoadWizardStep(ActiveStep);
        }
        public void UnloadStep()
        {
            UnloadWizardStep(ActiveStep);
        }
        public Control GetStepControl()
        {
            // Returns the first control in the active step's view. This is null when the step has
            // no Url or its ID is not in WizardSteps.
            return GetStepControlById(ActiveStep.ID);
        }
        public Control GetStepControlById(string id)
        {
            var index = GetIndexView(id);
            return GetControl(index);
        }
        public void ValidateStep()
        {
            // RaiseValidation checks its previousStep argument, so this validates PreviousStep's
            // control and then raises StepValidating. Nothing is checked while ActiveStepNumber is
            // 0 or less.
            RaiseValidation(ActiveStep, ActiveStepNumber, PreviousStep, PreviousStepNumber);
        }
        #endregion
        #region Load
        protected void btnPrevious_Click(object sender, EventArgs e)
        {
            Previous(validate: true);
        }

        protected void btnNext_Click(object sender, EventArgs e)
        {
            Next(validate: true);
        }

        protected void tbcWizard_TabClick(object source, TabControlCancelEventArgs e)
        {
            // Tab indexes are 0-based and step numbers 1-based. Setting Cancel keeps the tab
            // control from switching tabs when OpenStep refuses the move.
            var index = e.Tab.Index + 1;
            bool isValid = OpenStep(index, EnumControlActions.Validate);
            e.Cancel = !isValid;
        }
        #endregion Load
        #region Private
        private void LoadWizard()
        {
            LoadViews();

            if (ValidationGroup.IsNotEmpty())
            {
                // Before the postback, each tab click and button click stores the
                // ASPxClientEdit.ValidateGroup result in the hidden field. OpenStep then reads it
                // through IsStepValid.
                tbcWizard.ClientSideEvents.TabClick = string.Format("function (s, e){{ document.getElementById('hdfRequiredField').value = ASPxClientEdit.ValidateGroup('{0}'); }}", ValidationGroup);
                btnNext.ClientSideEvents.Click = string.Format("function (s, e){{ document.getElementById('hdfRequiredField').value = ASPxClientEdit.ValidateGroup('{0}'); }}", ValidationGroup);
                btnPrevious.ClientSideEvents.Click = string.Format("function (s, e){{ document.getElementById('hdfRequiredField').value = ASPxClientEdit.ValidateGroup('{0}'); }}", ValidationGroup);
            }
        }
        #region Views
        private void LoadViews()
        {
            mtvWizard.Views.Clear();
            // The empty view at index 0 is why every step's view sits at its WizardSteps position
            // plus one, matching GetIndexView.
            AddDefaultView();

            if (WizardSteps.HasItems())
            {
                foreach (var item in WizardSteps)
                {
                    LoadView(item);
                }
            }
        }
        private void AddDefaultView()
        {
            var firstView = new System.Web.UI.WebControls.View();
            mtvWizard.Views.Add(firstView);
        }
        private void LoadView(QuickWizardStep item)
        {
            // A step without a Url gets an empty view, so every view keeps the index GetIndexView
            // gives its step.
            var view = new System.Web.UI.WebControls.View();
            if (item.Url.IsNotEmpty())
            {
                var control = this.Page.LoadControl(item.Url);
                view.Controls.Add(control);
            }
            mtvWizard.Views.Add(view);
        }
        #endregion Views
        #region Tabs
        private void SetTabPages()
        {
            bool isTabVisible = false;

            if (ActiveStep.StepType == EnumQuickStepType.Step)
            {
                tbcWizard.Tabs.Clear();

                // In Wizard mode with Context tabs, only tabs up to the active step are built;
                // otherwise one tab is built per context step. For example, in Wizard/Standard
                // mode on step 2 of 5, five tabs are built and only tabs 1 and 2 are enabled; in
                // TabControl mode all five are enabled.
                int len = WizardMode == EnumWizardMode.Wizard && TabType == EnumWizardTabType.Context ? ActiveStepNumber : ContextSteps.Count;
                isTabVisible = len > 0;

                if (isTabVisible)
                {
                    for (int i = 1; i <= len; i++)
                    {
                        var index = i - 1;
                        bool enable = WizardMode == EnumWizardMode.TabControl || ActiveStepNumber >= i;
                        // With the default break of 6, tabs 6, 12 and so on get NewLine set.
                        bool isNewLine = i % TabBreakCount == 0;

                        // When len is larger than the number of context steps, ElementAtOrDefault
                        // yields null, and SetTabPage skips it.
                        SetTabPage(ContextSteps.ElementAtOrDefault(index), enable, isNewLine);
                    }

                    tbcWizard.TabAlign = len >= TabBreakCount ? TabAlign.Justify : TabAlign.Left;
                }
            }

            // The bar shows only for a Step entry with ShowNavigationBar on, and only in
            // TabControl mode or when at least one tab was built.
            tbcWizard.Visible = ActiveStep.StepType == EnumQuickStepType.Step && ShowNavigationBar && (WizardMode == EnumWizardMode.TabControl || isTabVisible);
        }
        private void SetTabPage(QuickWizardStep item, bool enable, bool isNewLine)
        {
            if (item.IsNotNull())
            {
                var curPage = new DevExpress.Web.ASPxTabControl.Tab();
                curPage.Text = item.Caption;
                curPage.NewLine = isNewLine;
                curPage.Enabled = enable;
                tbcWizard.Tabs.Add(curPage);
            }
        }
        #endregion Tabs
        #region Steps
        /// <summary>
        /// Returns false only when validation was requested and failed. A true result does not mean
        /// the step changed, because SetWizardStep can still stop the move.
        /// </summary>
        private bool OpenStep(int number, EnumControlActions action = EnumControlActions.Nothing)
        {
            bool validationSuccess = true;

            if (action.HasFlag(EnumControlActions.Validate))
            {
                // The move passes if the client check succeeded or no validation is required. For
                // example, in Wizard mode going from step 2 to step 1 passes even when the client
                // check failed.
                validationSuccess = IsStepValid || !IsValidationRequired(number);
            }

            if (validationSuccess)
            {
                // Numbers of 0 or less map to index 0. A number past the end gets a blank
                // placeholder Step, but the number itself is still recorded.
                int index = number > 0 ? (number - 1) : 0;
                var step = ContextSteps.ElementAtOrDefault(index);

                if (step.IsNull())
                {
                    step = new QuickWizardStep(EnumQuickStepType.Step);
                }

                // The Unchange flag turns off unloading of the step being left.
                SetWizardStep(step, number, !action.HasFlag(EnumControlActions.Unchange));
            }
            return validationSuccess;
        }
        private void OpenView(string id, EnumControlActions action = EnumControlActions.Nothing)
        {
            var view = Views.FirstOrDefault(x => x.ID.EquivalentTo(id));

            if (view.IsNull())
            {
                // An unknown ID opens a blank placeholder View entry.
                view = new QuickWizardStep(EnumQuickStepType.View);
            }

            // Views are recorded with number -1, which later hides the tabs and the navigation
            // buttons.
            SetWizardStep(view, -1, !action.HasFlag(EnumControlActions.Unchange));
        }
        private void SetStep(QuickWizardStep step, int number, QuickWizardStep previousStep, int previousNumber)
        {
            ViewState["PreviousStepNumber"] = previousNumber;
            ViewState["PreviousStep"] = previousStep;
            ViewState["ActiveStepNumber"] = number;
            ViewState["ActiveStep"] = step;
        }
        private void SetWizardStep(QuickWizardStep step, int number, bool unloadStep)
        {
            // The views and tabs must exist before step controls are looked up or loaded.
            this.EnsureChildControls();
            var settedBefore = ActiveStepNumber > 0;
            var previousNumber = this.ActiveStepNumber;
            var previousStep = this.ActiveStep;
            // A change counts only after a numbered step was set before and the ID differs.
            // Opening a step for the first time, or after a view, raises neither StepChanging nor
            // StepChanged and skips validation.
            var isStepChanged = settedBefore && !previousStep.ID.EquivalentTo(step.ID);
            bool canSetStep = true;

            if (isStepChanged)
            {
                canSetStep &= RaiseStepChanging(step, number, previousStep, previousNumber);
            }

            if (canSetStep)
            {
                var isValid = true;
                // IsValidationRequired limits this to forward moves in Wizard mode, or any change
                // in TabControl mode.
                if (isStepChanged && IsValidationRequired(number))
                {
                    isValid &= RaiseValidation(step, number, previousStep, previousNumber);
                }

                if (isValid)
                {
                    // The previous step is unloaded only once validation lets the move go ahead.
                    if (unloadStep && previousNumber > 0)
                    {
                        UnloadWizardStep(previousStep);
                        RaiseStepUnload();
                    }

                    // RaiseStepLoad runs after this and reads ActiveStep, so it reports the newly
                    // opened step.
                    SetStep(step, number, previousStep, previousNumber);

                    if (isStepChanged)
                    {
                        RaiseStepChanged(step, number);
                    }

                    LoadWizardStep(step);
                    RaiseStepLoad();
                }
            }
            // Runs even when the move was cancelled or invalid, re-rendering the tabs, view and
            // buttons for the step that stays active.
            SetWizard();
        }
        #endregion Steps
        private void SetWizardContext(string context)
        {
            if (TabType == EnumWizardTabType.Context && !CurrentContext.EquivalentTo(context))
            {
                ViewState["CurrentContext"] = context;
                // On the first request the context is only stored. On a postback the wizard
                // restarts at step 1 of the newly filtered steps.
                if (HttpHelper.Page.IsPostBack)
                {
                    Start();
                }
            }
        }
        private void SetWizard()
        {
            SetTabPages();
            SetEnableView();
            SetEnableTabPage();
            SetEnableNavigation();
        }
        private void SetEnableView()
        {
            if (mtvWizard.Views.Count > 0)
            {
                // Uses the WizardSteps position plus 1, which is the step's view index.
                int viewIndex = GetIndexView(ActiveStep.ID);
                // GetIndexView returns -1 for an ID not in WizardSteps, which leaves the current
                // view showing.
                if (viewIndex >= 0 && mtvWizard.Views.Count > viewIndex)
                {
                    mtvWizard.ActiveViewIndex = viewIndex;
                }
            }
        }
        private void SetEnableTabPage()
        {
            if (ActiveStep.StepType == EnumQuickStepType.Step)
            {
                if (tbcWizard.Tabs.Count > 0)
                {
                    // Active numbers of 0 or -1 map to the first tab. Enabling the active tab
                    // keeps it usable even in Wizard mode.
                    int tabIndex = ActiveStepNumber > 0 ? (ActiveStepNumber - 1) : 0;

                    if (tbcWizard.Tabs.Count > tabIndex)
                    {
                        tbcWizard.ActiveTabIndex = tabIndex;
                        tbcWizard.Tabs[tabIndex].Enabled = true;
                    }
                }
            }
            else
            {
                tbcWizard.Visible = false;
                // Clears the header contents; within this class, only the HeaderTemplate setter
                // instantiates them again.
                TemplateContainer.Controls.Clear();
            }
        }
        private void SetEnableNavigation()
        {
            bool display = ActiveStep.StepType == EnumQuickStepType.Step && ShowNavigationButtons;
            btnPrevious.Visible = display && ActiveStepNumber > 1;
            // Previous is hidden on step 1, and Next is hidden on the last context step.
            btnNext.Visible = display && ActiveStepNumber < ContextSteps.Count;
        }
        private int GetIndexView(string id)
        {
            // Searches all WizardSteps, Views included, and adds 1 for the leading empty view. For
            // example, with [V1, S1, S2], S2 maps to view index 3. Returns -1 when the ID is not
            // found.
            var number = WizardSteps.FindIndex(x => x.ID.EquivalentTo(id));
            if (number >= 0)
            {
                number++;
            }
            return number;
        }
        /// <summary>
        /// Returns the first child of the view, which is the user control loaded from the Url.
        /// Returns null when the index is out of range or the view is empty.
        /// </summary>
        private Control GetControl(int index)
        {
            this.EnsureChildControls();
            Control ctrl = null;
            if (index >= 0 && mtvWizard.Views.Count > index)
            {
                var viewItem = mtvWizard.Views[index];
                if (viewItem.IsNotNull() && viewItem.Controls.Count > 0)
                {
                    ctrl = viewItem.Controls[0];
                }
            }
            return ctrl;
        }
        private void CancelAllStep()
        {
            var steps = ContextSteps;
            foreach (var item in steps)
            {
                CancelWizardStep(item);
            }
        }

        /// <summary>
        /// These load, unload, validate and cancel helpers map a step to its view index and call
        /// the matching IWizardStepControl method on that view's control. They do nothing when
        /// CastAs yields no control, and validation then counts as true.
        /// </summary>
        private void LoadWizardStep(QuickWizardStep step)
        {
            var index = GetIndexView(step.ID);
            LoadWizardStep(index);
        }
        private void LoadWizardStep(int index)
        {
            var control = GetControl(index).CastAs<IWizardStepControl>();

            if (control.IsNotNull())
            {
                control.LoadStep();
            }
        }

        private void UnloadWizardStep(QuickWizardStep step)
        {
            var index = GetIndexView(step.ID);
            UnloadWizardStep(index);
        }
        private void UnloadWizardStep(int index)
        {
            var control = GetControl(index).CastAs<IWizardStepControl>();

            if (control.IsNotNull())
            {
                control.UnloadStep();
            }
        }

        private bool ValidateWizardStep(QuickWizardStep step)
        {
            var index = GetIndexView(step.ID);
            var valid = ValidateWizardStep(index);
            return valid;
        }
        private bool ValidateWizardStep(int index)
        {
            bool valid = true;
            var control = GetControl(index).CastAs<IWizardStepControl>();

            if (control.IsNotNull())
            {
                valid = control.ValidateStep();
            }
            return valid;
        }

        private void CancelWizardStep(QuickWizardStep step)
        {
            var index = GetIndexView(step.ID);
            CancelWizardStep(index);
        }
        private void CancelWizardStep(int index)
        {
            var control = GetControl(index).CastAs<IWizardStepControl>();

            if (control.IsNotNull())
            {
                control.CancelStep();
            }
        }

        /// <summary>
        /// Validation is needed only after a numbered step is active. In TabControl mode any target
        /// needs it; in Wizard mode only forward targets do. For example, in Wizard mode on step 2,
        /// target 3 needs validation and target 1 does not.
        /// </summary>
        private bool IsValidationRequired(int stepNumber)
        {
            return ActiveStepNumber > 0 &&
                   (WizardMode == EnumWizardMode.TabControl ||
                    WizardMode == EnumWizardMode.Wizard && stepNumber > ActiveStepNumber);
        }

        private void RaiseStepLoad()
        {
            if (StepLoad.IsNotNull())
            {
                // GetStepControl dereferences ActiveStep.ID, so ActiveStep must be set before this
                // runs.
                var ctrl = GetStepControl();
                var eventArgs = new WizardStepControlEventArgs(ActiveStepNumber, ActiveStep, ctrl);
                StepLoad(this, eventArgs);
            }
        }

        private void RaiseStepUnload()
        {
            // Runs before SetStep, so it reports the step being left.
            if (StepUnload.IsNotNull())
            {
                var ctrl = GetStepControl();
                var eventArgs = new WizardStepControlEventArgs(ActiveStepNumber, ActiveStep, ctrl);
                StepUnload(this, eventArgs);
            }
        }

        private void RaiseStepChanged(QuickWizardStep step, int number)
        {
            if (StepChanged.IsNotNull())
            {
                var eventArgs = new WizardStepChangedEventArgs(number, step);
                StepChanged(this, eventArgs);
            }
        }

        private bool RaiseStepChanging(QuickWizardStep step, int number, QuickWizardStep previousStep, int previousNumber)
        {
            bool canChangeStep = true;

            if (StepChanging.IsNotNull())
            {
                var eventArgs = new WizardStepChangingEventArgs(number, step, previousNumber, previousStep);
                StepChanging(this, eventArgs);
                // Any handler can veto the move by setting Cancel. With no handlers the move is
                // allowed.
                canChangeStep = !eventArgs.Cancel;
            }

            return canChangeStep;
        }

        private bool RaiseStepValidating(QuickWizardStep step, int number, QuickWizardStep previousStep, int previousNumber)
        {
            var isValid = true;

            if (StepValidating.IsNotNull())
            {
                var eventArgs = new WizardStepValidateEventArgs(number, step, previousNumber, previousStep);
                StepValidating(this, eventArgs);
                // Handlers report through IsValid. With no handlers the step is valid.
                isValid &= eventArgs.IsValid;
            }

            return isValid;
        }

        private bool RaiseValidation(QuickWizardStep step, int number, QuickWizardStep previousStep, int previousNumber)
        {
            var isValid = true;
            // The control of the step being left is checked first, and StepValidating fires only
            // if that check passes. For numbers of 0 or less, both checks are skipped and the
            // result is true.
            if (number > 0)
            {
                isValid &= ValidateWizardStep(previousStep);

                if (isValid)
                {
                    isValid &= RaiseStepValidating(step, number, previousStep, previousNumber);
                }
            }

            return isValid;
        }
        #endregion
    }
}

/*
 * Event-argument classes that carry a wizard step's number and its QuickWizardStep to event
 * handlers. Subclasses add the previously active step for validating and changing events, a flag
 * that handlers can write back (IsValid or Cancel), or the control that belongs to the step. Every
 * class is marked Serializable.
 */
using System;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web;
using System.Drawing.Imaging;

namespace Pridemex.NewFramework.Web.Controls
{
    #region WizardStep[Event]Args Classes

    [Serializable]
    public class WizardStepEventArgs : EventArgs
    {
        private int _number;
        private QuickWizardStep _step;

        /// <summary>
        /// Stores the values unchanged, with no range or null checks, so Number and Step return
        /// exactly what the caller passed.
        /// </summary>
        public WizardStepEventArgs(int number, QuickWizardStep step)
        {
            _number = number;
            _step = step;
        }

        public int Number
        {
            get { return _number; }
        }

        public QuickWizardStep Step
        {
            get { return _step; }
        }
    }

    [Serializable]
    public class WizardStepChangedEventArgs : WizardStepEventArgs
    {
        /// <summary>
        /// Adds no members and simply forwards both values to the base constructor.
        /// </summary>
        public WizardStepChangedEventArgs(int number, QuickWizardStep step)
            : base(number, step)
        { }
    }

    [Serializable]
    public class WizardStepValidateEventArgs : WizardStepEventArgs
    {
        private int _previousNumber;
        private QuickWizardStep _previousStep;

        private bool _isValid;

        /// <summary>
        /// The lastNumber and lastStep parameters are exposed afterwards as PreviousNumber and
        /// PreviousStep.
        /// </summary>
        public WizardStepValidateEventArgs(
            int number,
            QuickWizardStep step,
            int lastNumber,
            QuickWizardStep lastStep) : base(number, step)
        {
            // IsValid starts as true, so it reads false only if a handler has set it that way.
            _isValid = true;
            _previousNumber = lastNumber;
            _previousStep = lastStep;
        }

        public int PreviousNumber
        {
            get { return _previousNumber; }
        }

        public QuickWizardStep PreviousStep
        {
            get { return _previousStep; }
        }

        public bool IsValid
        {
            get { return _isValid; }
            // This is the only setter in the class, so a handler can change the validity result
            // but not the step data.
            set { _isValid = value; }
        }
    }

    [Serializable]
    public class WizardStepChangingEventArgs : WizardStepEventArgs
    {
        private int _previousNumber;
        private QuickWizardStep _previousStep;

        public WizardStepChangingEventArgs(
            int number,
            QuickWizardStep step,
            int lastNumber,
            QuickWizardStep lastStep) : base(number, step)
        {
            _previousNumber = lastNumber;
            _previousStep = lastStep;
        }

        public int PreviousNumber
        {
            get { return _previousNumber; }
        }

        public QuickWizardStep PreviousStep
        {
            get { return _previousStep; }
        }

        /// <summary>
        /// An auto-property that defaults to false until a handler sets it.
        /// </summary>
        public bool Cancel { get; set; }
    }

    [Serializable]
    public class WizardStepControlEventArgs : WizardStepEventArgs
    {
        /// <summary>
        /// NonSerialized leaves this field out of serialization, so after deserialization
        /// StepControl is null while Number and Step are kept.
        /// </summary>
        [NonSerialized]
        private Control _stepControl;

        public WizardStepControlEventArgs(int number, QuickWizardStep step, Control stepControl)
            : base(number, step)
        {
            _stepControl = stepControl;
        }

        public Control StepControl
        {
            get { return _stepControl; }
        }
    }

    #endregion
}

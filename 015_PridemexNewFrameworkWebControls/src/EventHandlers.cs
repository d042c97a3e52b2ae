/*
 * Delegate signatures for the web controls' events. Each one pairs the sender with its own
 * event-arguments type, so a handler receives typed data for that event and can be attached only
 * to events declared with the matching delegate. A few argument types are shared, as noted below.
 */
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeList;

namespace Pridemex.NewFramework.Web.Controls
{
    public delegate void DataCellCreatedEventHandler(object sender, DataCellCreatedEventArgs e);

    public delegate void DataCommandCreatedEventHandler(object sender, DataCommandCreatedEventArgs e);

    public delegate void DataCommandEventHandler(object sender, DataCommandEventArgs e);

    public delegate void DataCreateEventHandler(object sender, DataCreateEventArgs e);

    public delegate void DataDeleteEventHandler(object sender, DataDeleteEventArgs e);

    public delegate void DataEditFormCreatedEventHandler(object sender, DataEditFormCreatedEventArgs e);

    public delegate void DataInitEventHandler(object sender, DataInitEventArgs e);

    public delegate void DataInsertEventHandler(object sender, DataInsertEventArgs e);

    public delegate void DataRowCreatedEventHandler(object sender, DataRowCreatedEventArgs e);

    public delegate void DataSelectEventHandler(object sender, DataSelectEventArgs e);

    public delegate void DataUpdateEventHandler(object sender, DataUpdateEventArgs e);

    public delegate void DataValidateEventHandler(object sender, DataValidateEventArgs e);

    public delegate void FilterColumnEventHandler(object sender, FilterColumnEventArgs e);

    public delegate void MaskChangedEventHandler(object sender, MaskChangedEventArgs e);

    /// <summary>
    /// Takes MessageEventArgs, whose name does not follow the delegate's name.
    /// </summary>
    public delegate void MessageCommandEventHandler(object sender, MessageEventArgs e);

    public delegate void MultiSelectedEventHandler(object sender, MultiSelectedEventArgs e);

    public delegate void SearchEventHandler(object sender, SearchEventArgs e);

    public delegate void SelectedEventHandler(object sender, SelectedEventArgs e);

    /// <summary>
    /// UploadComplete and UploadCompleted are separate delegates with different argument types, so
    /// handlers for one cannot be used for the other.
    /// </summary>
    public delegate void UploadCompleteEventHandler(object sender, UploadCompleteEventArgs e);

    public delegate void UploadCompletedEventHandler(object sender, UploadCompletedEventArgs e);

    /// <summary>
    /// Finish and Start share WizardStepEventArgs, so one handler method can serve both events.
    /// </summary>
    public delegate void WizardFinishEventHandler(object sender, WizardStepEventArgs e);

    public delegate void WizardStartEventHandler(object sender, WizardStepEventArgs e);

    public delegate void WizardStepChangedEventHandler(object sender, WizardStepChangedEventArgs e);

    public delegate void WizardStepChangingEventHandler(object sender, WizardStepChangingEventArgs e);

    /// <summary>
    /// Load and Unload share WizardStepControlEventArgs, so one handler method can serve both
    /// events.
    /// </summary>
    public delegate void WizardStepLoadEventHandler(object sender, WizardStepControlEventArgs e);

    public delegate void WizardStepUnloadEventHandler(object sender, WizardStepControlEventArgs e);

    public delegate void WizardStepValidateEventHandler(object sender, WizardStepValidateEventArgs e);
}

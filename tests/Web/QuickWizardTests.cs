/*
 * Steps a three-step QuickWizard through requests and checks the order of the step control's
 * LoadStep and UnloadStep calls against the wizard's StepLoad, StepUnload and StepChanged events.
 * StepControl and the wizard handlers write to the same page log, so one list records how the
 * calls interleave. Moves are made by posting the Next button, or by calling GoToStep or Finish in
 * Loaded on a postback of an earlier response.
 */
using System.Web.UI;
using Pridemex.NewFramework.Web.Controls;
using Xunit;

namespace Pridemex.Tests.Web
{
    /// <summary>The user control behind each wizard step (Step.ascx in the test site).</summary>
    public class StepControl : UserControl, IWizardStepControl
    {
        /// <summary>
        /// The logged number is the position of the step's host among its siblings. For the three
        /// steps in these tests it comes out as 1, 2 and 3, matching the wizard's step numbers.
        /// </summary>
        private void Note(string what) { ((TestPage)Page).Log.Add(what + " " + Parent.Parent.Controls.IndexOf(Parent)); }

        public void LoadStep() { Note("load view"); }
        public void UnloadStep() { Note("unload view"); }
        /// <summary>
        /// ValidateStep always passes, so the blocked case rests on the StepValidating handler.
        /// </summary>
        public bool ValidateStep() { return true; }
        public void CancelStep() { }
    }

    [Collection("Web pages")]
    public class QuickWizardTests
    {
        private static TestPage WizardPage(string firstUrl = "~/Step.ascx", bool blocked = false)
        {
            return new TestPage((page, form) =>
            {
                var wizard = new QuickWizard { ID = "wiz", WizardMode = EnumWizardMode.Wizard };
                // Only the first step's Url can vary. Null gives it no user control, so no load
                // view or unload view entries are logged for it.
                foreach (var id in new[] { "dados", "endereco", "fim" })
                    wizard.WizardSteps.Add(new QuickWizardStep(EnumQuickStepType.Step) { ID = id, Caption = id, Url = id == "dados" ? firstUrl : "~/Step.ascx" });
                wizard.StepValidating += (s, e) => e.IsValid = !blocked;
                wizard.StepLoad += (s, e) => page.Log.Add("StepLoad " + e.Number);
                wizard.StepUnload += (s, e) => page.Log.Add("StepUnload " + e.Number);
                wizard.StepChanged += (s, e) => page.Log.Add("StepChanged " + e.Step.ID);
                form.Controls.Add(wizard);
            });
        }

        [Fact]
        public void QuickWizardMovesBetweenSteps()
        {
            WebHost.Run(() =>
            {
                var first = WizardPage();
                var html = WebHost.Request(first);
                var wizard = (QuickWizard)first.FindControl("wiz");
                Assert.Equal(1, wizard.ActiveStepNumber);
                // The control's LoadStep runs before the StepLoad event, and the first request
                // raises no StepChanged.
                Assert.Equal(new[] { "load view 1", "StepLoad 1" }, first.Log);

                var second = WizardPage();
                html = WebHost.Request(second, html, "wiz$btnNext", "");
                wizard = (QuickWizard)second.FindControl("wiz");
                Assert.Equal("endereco", wizard.ActiveStep.ID);
                // Next unloads the old step (control first, then event), raises StepChanged with
                // the new step, and then loads that step.
                Assert.Equal(new[] { "unload view 1", "StepUnload 1", "StepChanged endereco", "load view 2", "StepLoad 2" }, second.Log);

                // Going to a step without unloading the current one.
                var third = WizardPage();
                third.Loaded = p => ((QuickWizard)p.FindControl("wiz")).GoToStep(3, unloadStep: false);
                // html is the second response, so this starts from step 2. With unloadStep false,
                // neither UnloadStep nor StepUnload runs for step 2.
                WebHost.Request(third, html);
                Assert.Equal(new[] { "StepChanged fim", "load view 3", "StepLoad 3" }, third.Log);

                // Finishing opens the last step.
                var fourth = WizardPage();
                fourth.Loaded = p => ((QuickWizard)p.FindControl("wiz")).Finish();
                WebHost.Request(fourth, html);
                Assert.Equal("fim", ((QuickWizard)fourth.FindControl("wiz")).ActiveStep.ID);
            });
        }

        [Fact]
        public void QuickWizardKeepsAStepThatFailsValidationLoadedAndAStepWithoutUrlKeepsItsView()
        {
            WebHost.Run(() =>
            {
                var html = WebHost.Request(WizardPage(blocked: true));
                var blocked = WizardPage(blocked: true);
                WebHost.Request(blocked, html, "wiz$btnNext", "");
                Assert.Equal(1, ((QuickWizard)blocked.FindControl("wiz")).ActiveStepNumber);
                // The empty log shows that a failed validation neither unloads the step nor loads
                // it again.
                Assert.Empty(blocked.Log);

                html = WebHost.Request(WizardPage(firstUrl: null));
                var last = WizardPage(firstUrl: null);
                last.Loaded = p => ((QuickWizard)p.FindControl("wiz")).GoToStep(3);
                WebHost.Request(last, html);
                // Leaving step 1, which has no Url, still raises StepUnload but logs no unload
                // view entry.
                Assert.Equal(new[] { "StepUnload 1", "StepChanged fim", "load view 3", "StepLoad 3" }, last.Log);
            });
        }
    }
}

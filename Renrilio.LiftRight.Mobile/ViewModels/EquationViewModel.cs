/*
 * A view model that only supplies its page's title.
 */
namespace Renrilio.LiftRight.Mobile.ViewModels
{
    public class EquationViewModel : BaseViewModel
    {
        public EquationViewModel()
        {
            Title = "Equation";
        }
    }
}

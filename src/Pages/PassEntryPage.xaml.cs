using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using VeldeRo.PageModels;

namespace VeldeRo.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PassEntryPage : ContentPage
	{
        public PassEntryPage()
		{
			InitializeComponent();
        }

        async void AdmitButton_Clicked(object sender, EventArgs e)
        {
            // A null BindingContext makes viewModel null, so each ?. check below skips its step.
            var viewModel = (PassEntryPageModel)BindingContext;
            if (viewModel?.AdmitPassCommand.CanExecute(null) == true)
                viewModel.AdmitPassCommand.Execute(null);

            if (viewModel?.ShowComplete == true)
            {
                // Awaiting the two-second spin delays the navigation below until it finishes.
                await aiImage.RotateTo(360, 2000);
            }

            // Runs after the admit attempt and animation, whether or not admission succeeded.
            if (viewModel?.PopToRootCommand.CanExecute(null) == true)
                viewModel.PopToRootCommand.Execute(null);

        }

    }
}

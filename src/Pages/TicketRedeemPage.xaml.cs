using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VeldeRo.PageModels;

namespace VeldeRo.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketRedeemPage : ContentPage
    {
        public TicketRedeemPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Redeems the chosen rows, spins the checkmark when that worked, then goes back to the
        /// start, as member entry does.
        /// </summary>
        async void RedeemButton_Clicked(object sender, EventArgs e)
        {
            var viewModel = (TicketRedeemPageModel)BindingContext;
            if (viewModel.RedeemCommand.CanExecute(null))
                viewModel.RedeemCommand.Execute(null);

            if (viewModel.ShowComplete)
                await aiImage.RotateTo(360, 2000);

            if (viewModel.PopToRootCommand.CanExecute(null))
                viewModel.PopToRootCommand.Execute(null);
        }
    }
}

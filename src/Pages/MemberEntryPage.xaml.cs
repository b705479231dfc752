/*
 * Code-behind for an entry page that keeps a text field to digits only and, on the admit button,
 * drives the bound page model's commands, playing a rotation animation between admitting and
 * returning to the root page.
 */
using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VeldeRo.PageModels;

namespace VeldeRo.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemberEntryPage : ContentPage
    {
        public MemberEntryPage()
        {
            InitializeComponent();
        }

		void Entry_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Empty or null text is let through, so the user can clear the field.
			if (e.NewTextValue != "" && e.NewTextValue != null)
			{
				Regex reg = new Regex("^\\d+$");
				Match match = reg.Match(e.NewTextValue);

				// Any non-digit text is undone: typing "12a" after "12" restores "12".
				if (match == Match.Empty)
				{
					if (e.OldTextValue != null)
					{
						((Entry)sender).Text = e.OldTextValue;
					}
					else
					{
						((Entry)sender).Text = "";
					}
				}
			}
		}

        async void AdmitButton_Clicked(object sender, EventArgs e)
        {
            var viewModel = (MemberEntryPageModel)BindingContext;
            if (viewModel != null)
            {
                if (viewModel.AdmitMemberCommand.CanExecute(null))
                {
                    viewModel.AdmitMemberCommand.Execute(null);
                }

                // The animation is awaited, so the pop below waits for the two-second rotation.
                if (viewModel.ShowComplete)
                {
                    await aiImage.RotateTo(360, 2000);
                }

                if (viewModel.PopToRootCommand.CanExecute(null))
                {
                    viewModel.PopToRootCommand.Execute(null);
                }
            }
        }

    }
}

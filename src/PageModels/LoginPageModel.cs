/*
 * Drives the login screen: a User bound to the form, a platform-specific settings toolbar item,
 * and commands to log in, open settings and log out. Init creates the User and shares the same
 * object through AppConfig, so the singleton sees what the form types. On Android, appearing
 * enumerates scanners and records in AppConfig that one was found, which the settings page reads.
 * A successful login swaps the root navigation for the main app stack when the loaded user may
 * admit via scanner.
 */
using System;
using FreshMvvm;
using VeldeRo.Interfaces;
using VeldeRo.Models;
using VeldeRo.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VeldeRo.PageModels
{
    public class LoginPageModel : FreshBasePageModel
    {
        public LoginPageModel()
        {
        }

        public User User
        {
            get => _user;
            set
            {
                // Equality is by object.Equals, so assigning the same user raises no notice.
                if (object.Equals(_user, value)) return;

                _user = value;
                RaisePropertyChanged("User");
            }
        }
        private User _user;

        /// <summary>
        /// Exposes the singleton so the view can bind to its values.
        /// </summary>
        public AppConfig AppConfig
        {
            get { return AppConfig.GetInstance(); }
        }

       
        public ToolbarItem SettingsItem
        {
            get => _settingsItem;
            set
            {
                if (object.Equals(_settingsItem, value))
                    return;

                _settingsItem = value;

                RaisePropertyChanged(nameof(SettingsItem));
            }
        }
        private ToolbarItem _settingsItem;

        public string LoginErrorMessage
        {
            get { return _loginErrorMessage; }
            set
            {
               
                // The initial value is empty, so clearing an already clear message raises nothing.
                if (string.Equals(_loginErrorMessage, value, StringComparison.Ordinal)) return;

                _loginErrorMessage = value;

              
                base.RaisePropertyChanged(nameof(LoginErrorMessage));
            }
        }
        
        private string _loginErrorMessage = string.Empty;

        
        public override void Init(object initData)
        {
            base.Init(initData);

            
            // The same User object goes to AppConfig, so both hold the credentials typed into the
            // form.
            User = new User();

            AppConfig.GetInstance().User = User;

            this.SettingsItem = new ToolbarItem();
            // Android shows an icon and UWP shows text; other platforms get an item with neither.
            if (Device.RuntimePlatform == "Android")
            {
                this.SettingsItem.IconImageSource = "icon_appsettings.png";
            }
            else if (Device.RuntimePlatform == "UWP")
            {
                this.SettingsItem.Text = "Settings";
            }
            this.SettingsItem.Command = SettingsCommand;
            this.SettingsItem.Order = ToolbarItemOrder.Primary;
            this.SettingsItem.Priority = 1;
        }


        protected override void ViewIsAppearing(object sender, EventArgs e)
        {
            var mainPage = Application.Current.MainPage;
            // The item is added on each appearance; SettingsCommand removes it before pushing
            // settings, so returning here re-adds it only once.
            Application.Current.MainPage.ToolbarItems.Add(this.SettingsItem);

            if (Device.RuntimePlatform == "Android")
            {
                var scanner = FreshIOC.Container.Resolve<IScanner>();
                scanner.OnScannerFound += ScannerFound;

                // Results arrive through ScannerFound; the handler is removed again when the view
                // disappears.
                scanner.EnumerateScanners();
            }
        }

        protected override void ViewIsDisappearing(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == "Android")
            {
                var scanner = FreshIOC.Container.Resolve<IScanner>();
                if (scanner != null)
                {
                    scanner.OnScannerFound -= ScannerFound;
                }
            }
        }
        public Command PasswordCompletedCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Completing the password field runs the same login as the button.
                    LoginCommand.Execute(null);
                });
            }
        }
        

        public Command LoginCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        // An invalid URL throws, and the catch below shows its message in an
                        // alert.
                        TalritecAPIHelper.ValidateUrl();

                        if (User.Authenticate())
                        {
                            LoginErrorMessage = string.Empty;

                            // Replaces the form's User with the loaded one, whose rights decide
                            // the next step; AppConfig keeps the typed one.
                            User = User.LoadUser(User.UserName);

                            if (User.CanAdmitViaScanner)
                            {
                                // The container built here under the name MainAppStack is the one
                                // SwitchOutRootNavigation looks up by that name, so it must be
                                // created first.
                                var newNavPage = new VeldeRoNavigationPage(FreshPageModelResolver.ResolvePageModel<SelectEventPageModel>(), "MainAppStack");

                                await MainThread.InvokeOnMainThreadAsync(() =>
                                {
                                    CoreMethods.SwitchOutRootNavigation("MainAppStack");
                                });
                            }
                            else
                            {
                                LoginErrorMessage = "User not authorized for this application.";
                                // The form takes back the user that AppConfig holds, so the next
                                // try is typed into the one the request sends.
                                User = AppConfig.GetInstance().User;
                            }
                        }
                        else
                        {
                            // The form keeps its User, so the user can correct the entries and
                            // retry.
                            LoginErrorMessage = "Authentication Failed!";
                        }
                    }
                    catch (Exception ex)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            CoreMethods.DisplayAlert("Error", ex.Message, "OK");
                        });
                    }
                });
            }
        }

        public Command SettingsCommand
        {
            get
            {
                return new Command(async () =>
                {
                    var mainPage = Application.Current.MainPage;
                    // Removing the item here keeps ViewIsAppearing from adding a second copy when
                    // this page shows again.
                    Application.Current.MainPage.ToolbarItems.Remove(this.SettingsItem);

                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        CoreMethods.PushPageModel<AppSettingsPageModel>();
                    });
                });
            }
        }

        public Command LogoutCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Clearing the shared user comes first. The fresh LoginPageModel resolved next
                    // creates a new User in Init, and the container registered as LoginNavPage
                    // becomes the root.
                    AppConfig.GetInstance().User = null;

                    var loginNavPage = new FreshNavigationContainer(FreshPageModelResolver.ResolvePageModel<LoginPageModel>(), "LoginNavPage");
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        CoreMethods.SwitchOutRootNavigation("LoginNavPage");
                    });
                });
            }
        }

        /// <summary>
        /// The enumerator details are not used; any found scanner just sets the flag.
        /// </summary>
        private void ScannerFound(object sender, ZebraEnumeratorEventArgs enumerator)
        {
            AppConfig.GetInstance().HasZebraScanner = true;
        }

    }
}

/*
 * Shared base for the app's FreshMvvm page models, giving each page the AppConfig singleton, a
 * VeldeRoConfig loaded in Init, a rebuilt secondary toolbar and commands that swap the root
 * navigation. The toolbar is built in ViewIsAppearing and cleared in ViewIsDisappearing, and
 * TriggerIsAppearing runs both to rebuild it on demand. The three admit items are enabled only
 * when a scanner event is chosen. After each build their ...Second properties point at the created
 * items, while the other three item properties are null. Subclasses may override
 * createToolbarItems.
 */
using FreshMvvm;
using System;
using System.Collections.Generic;
using VeldeRo.Models;
using VeldeRo.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VeldeRo.PageModels
{
  public class VeldeRoBasePageModel : FreshBasePageModel
  {
    #region Models
    /// <summary>
    /// Not a stored field: each read returns the singleton, so every page model shares one config.
    /// </summary>
    public AppConfig AppConfig { get { return AppConfig.GetInstance(); } }

    private VeldeRoConfig _vmConfig;
    public VeldeRoConfig VMConfig
    {
      get { return _vmConfig; }
      set
      {
        if (Equals(_vmConfig, value)) return;
        _vmConfig = value;
        // FreshMvvm fills in the calling property's name, here VMConfig.
        RaisePropertyChanged();
      }
    }
    #endregion

    private ToolbarItem _memberCardToolbarItem;
    public ToolbarItem MemberCardToolbarItem {
      get { return _memberCardToolbarItem; }
      set {
        if (Equals(_memberCardToolbarItem, value)) return;
        _memberCardToolbarItem = value;
        RaisePropertyChanged();
      }
    }

    private ToolbarItem _passToolbarItem;
    public ToolbarItem PassToolbarItem {
      get { return _passToolbarItem; }
      set {
        if (Equals(_passToolbarItem, value)) return;
        _passToolbarItem = value;
        RaisePropertyChanged();
      }
    }

    private ToolbarItem _ticketToolbarItem;
    public ToolbarItem TicketToolbarItem {
      get { return _ticketToolbarItem; }
      set {
        if (Equals(_ticketToolbarItem, value)) return;
        _ticketToolbarItem = value;
        RaisePropertyChanged();
      }
    }

    private ToolbarItem _memberCardToolbarItemSecond;
    public ToolbarItem MemberCardToolbarItemSecond {
      get { return _memberCardToolbarItemSecond; }
      set {
        if (Equals(_memberCardToolbarItemSecond, value)) return;
        _memberCardToolbarItemSecond = value;
        RaisePropertyChanged();
      }
    }

    private ToolbarItem _passToolbarItemSecond;
    public ToolbarItem PassToolbarItemSecond {
      get { return _passToolbarItemSecond; }
      set {
        if (Equals(_passToolbarItemSecond, value)) return;
        _passToolbarItemSecond = value;
        RaisePropertyChanged();
      }
    }

    private ToolbarItem _ticketToolbarItemSecond;
    public ToolbarItem TicketToolbarItemSecond {
      get { return _ticketToolbarItemSecond; }
      set {
        if (Equals(_ticketToolbarItemSecond, value)) return;
        _ticketToolbarItemSecond = value;
        RaisePropertyChanged();
      }
    }

    public override void Init(object initData)
    {
      base.Init(initData);
      // Each Init fetches the config through VeldeRoConfig.GetVeldeRoConfig and raises a change
      // only if a different object comes back.
      VMConfig = VeldeRoConfig.GetVeldeRoConfig();
    }

    /// <summary>
    /// Refreshes the page as if it had been left and shown again, so its handlers are detached
    /// before they are attached once more.
    /// </summary>
    public void TriggerIsAppearing()
    {
      ViewIsDisappearing(CurrentPage, EventArgs.Empty);
      ViewIsAppearing(CurrentPage, EventArgs.Empty);
    }

    protected override void ViewIsAppearing(object sender, EventArgs e)
    {
      // The base handler runs first, then the toolbar is rebuilt from the current AppConfig state.
      base.ViewIsAppearing(sender, e);
      createToolbarItems();
    }

    protected override void ViewIsDisappearing(object sender, EventArgs e)
    {
      // Items are cleared before the base handler runs, the reverse of the appearing order.
      removeToolbarItems();
      base.ViewIsDisappearing(sender, e);
    }

    public virtual void createToolbarItems()
    {
      // Inside a VeldeRoNavigationPage the items go on the visible content page, because toolbar
      // items belong to the page being shown.
      Page mainPage = Application.Current.MainPage;
      if(mainPage is VeldeRoNavigationPage) {
        mainPage = ((VeldeRoNavigationPage)mainPage).CurrentPage;
      }

      IList<ToolbarItem> toolbarItems = mainPage.ToolbarItems;
      // Clearing first keeps a repeated appearance from stacking a second copy of every item.
      toolbarItems.Clear();

      // All six are reset on each build, but only the ...Second ones are assigned below, so the
      // first three stay null.
      MemberCardToolbarItem = null;
      MemberCardToolbarItemSecond = null;
      PassToolbarItem = null;
      PassToolbarItemSecond = null;
      TicketToolbarItem = null;
      TicketToolbarItemSecond = null;

      // Tickets
      ToolbarItem ticketToolbarItem = new ToolbarItem()
      {
        Text = "Admit Ticket",
        IconImageSource = "tickets.png",
        Command = TicketCommand,
        Order = ToolbarItemOrder.Secondary,
        Priority = 0,
        IsEnabled = AppConfig.ScannerEvent != null
      };
      // IsEnabled is read once, when the item is built, so choosing an event later enables the
      // admit items only after a rebuild, such as on reappearing or through TriggerIsAppearing.
      toolbarItems.Add(ticketToolbarItem);
      TicketToolbarItemSecond = ticketToolbarItem;

      //Member Card
      ToolbarItem memberCardToolbarItem = new ToolbarItem()
      {
        Text = "Admit Member Card",
        IconImageSource = "member_card.png",
        Command = MemberCardCommand,
        Order = ToolbarItemOrder.Secondary,
        Priority = 0,
        IsEnabled = AppConfig.ScannerEvent != null
      };
      toolbarItems.Add(memberCardToolbarItem);
      MemberCardToolbarItemSecond = memberCardToolbarItem;

      // Pass Card
      ToolbarItem passToolbarItem = new ToolbarItem()
      {
        Text = "Admit Pass",
        IconImageSource = "pass.png",
        Command = PassCommand,
        Order = ToolbarItemOrder.Secondary,
        Priority = 0,
        IsEnabled = AppConfig.ScannerEvent != null
      };
      toolbarItems.Add(passToolbarItem);
      PassToolbarItemSecond = passToolbarItem;

      // Select Perf/Event
      ToolbarItem selectPerfEventToolbarItem = new ToolbarItem()
      {
        Text = "Select Event",
        IconImageSource = "edit.png",
        Command = SelectEventCommand,
        Order = ToolbarItemOrder.Secondary,
        Priority = 0
      };
      // Select Event and Sign Out set no IsEnabled, so with no event chosen they are the items a
      // user can still use.
      toolbarItems.Add(selectPerfEventToolbarItem);

      // Logout
      ToolbarItem logoutToolbarItem = new ToolbarItem()
      {
        Text = "Sign Out",
        IconImageSource = "logout.png",
        Command = LogoutCommand,
        Order = ToolbarItemOrder.Secondary,
        Priority = 0
      };
      toolbarItems.Add(logoutToolbarItem);

    }

    private void removeToolbarItems()
    {
      // The items were added to this model's page, so that is the list cleared.
      CurrentPage.ToolbarItems.Clear();
    }

    /// <summary>
    /// Each read of a command property builds a new Command, and a binding keeps the instance it
    /// read.
    /// </summary>
    public Command LogoutCommand
    {
      get => new Command(async () => {
        // The user is cleared before the switch, so the login page starts with no one signed in.
        AppConfig.GetInstance().User = null;
        // FreshNavigationContainer registers itself under the given name when constructed, which
        // is how SwitchOutRootNavigation finds LoginNavPage.
        FreshMvvm.FreshNavigationContainer navigationContainer = new
          FreshMvvm.FreshNavigationContainer(FreshMvvm.
            FreshPageModelResolver.ResolvePageModel<LoginPageModel>(), "LoginNavPage");
        await MainThread.InvokeOnMainThreadAsync(() => {
          // Replacing the root page changes the UI, so it runs on the main thread.
          CoreMethods.SwitchOutRootNavigation("LoginNavPage");
        });
      });
    }

    public Command SelectEventCommand
    {
      get => new Command(async () => {
        // Each navigation command builds a named container for its target page model, then
        // switches to that name on the main thread, so the two names must match.
        VeldeRoNavigationPage navigationContainer = new VeldeRoNavigationPage(FreshPageModelResolver.ResolvePageModel<SelectEventPageModel>(), "SelectEventPage");
        await MainThread.InvokeOnMainThreadAsync(() => {
          CoreMethods.SwitchOutRootNavigation("SelectEventPage");
        });
      });
    }

    public Command TicketCommand
    {
      get => new Command(async () => {
        VeldeRoNavigationPage navigationContainer = new VeldeRoNavigationPage(FreshPageModelResolver.
          ResolvePageModel<TicketsPageModel>(), "TicketPage");
        await MainThread.InvokeOnMainThreadAsync(() => {
          CoreMethods.SwitchOutRootNavigation("TicketPage");
        });
      });
    }

    public Command MemberCardCommand
    {
      get => new Command(async () => {
        VeldeRoNavigationPage navigationContainer = new VeldeRoNavigationPage
          (FreshPageModelResolver.ResolvePageModel<MembershipPageModel>(), "MemberCardPage");
        await MainThread.InvokeOnMainThreadAsync(() => {
          CoreMethods.SwitchOutRootNavigation("MemberCardPage");
        });
      });
    }

    public Command PassCommand
    {
      get => new Command(async () => {
        VeldeRoNavigationPage navigationContainer = new
          VeldeRoNavigationPage(FreshPageModelResolver.ResolvePageModel<PassPageModel>(), "PassPage");
        await MainThread.InvokeOnMainThreadAsync(() => {
          CoreMethods.SwitchOutRootNavigation("PassPage");
        });
      });
    }

    public Command PopToRootCommand
    {
      // The command parameter is ignored.
      get => new Command<object>(async (o) => {
        try
        {
          await MainThread.InvokeOnMainThreadAsync(() => {
            // Returning the pop task lets the await wait for it, so an exception thrown while
            // popping reaches the catch below.
            return CoreMethods.PopToRoot(true);
          });
        }
        catch (Exception e)
        {
          await MainThread.InvokeOnMainThreadAsync(() => {
            // An error while popping becomes an alert showing its message instead of propagating
            // from the command.
            CoreMethods.DisplayAlert("Error", e.Message, "OK");
          });
        }
      });
    }
  }
}

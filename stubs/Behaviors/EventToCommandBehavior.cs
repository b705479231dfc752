// Stand-in for a XAML behaviours library: runs a command, with the event args as its
// parameter, when the named event fires.
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Behaviors
{
    public class EventToCommandBehavior : EventBehaviorBase
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void Invoke(object sender, EventArgs eventArgs)
        {
            if (Command != null && Command.CanExecute(eventArgs))
                Command.Execute(eventArgs);
        }
    }
}

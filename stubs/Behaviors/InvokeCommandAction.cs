// Stand-in for a XAML behaviours library: runs a command with its parameter, the converted
// event args, or else the event args themselves.
using System.Globalization;
using System.Windows.Input;
using Xamarin.Forms;

namespace Behaviors
{
    public class InvokeCommandAction : BindableObject
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(InvokeCommandAction));
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(InvokeCommandAction));
        public static readonly BindableProperty ConverterProperty =
            BindableProperty.Create(nameof(Converter), typeof(IValueConverter), typeof(InvokeCommandAction));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public IValueConverter Converter
        {
            get => (IValueConverter)GetValue(ConverterProperty);
            set => SetValue(ConverterProperty, value);
        }

        public void Execute(object sender, object eventArgs)
        {
            object parameter = CommandParameter;
            if (Converter != null)
                parameter = Converter.Convert(eventArgs, typeof(object), parameter, CultureInfo.CurrentUICulture);
            else if (parameter == null)
                parameter = eventArgs;
            if (Command != null && Command.CanExecute(parameter))
                Command.Execute(parameter);
        }
    }
}

// Stand-in for a XAML behaviours library: runs the actions it holds as XAML content when the
// named event fires.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Behaviors
{
    [ContentProperty(nameof(Actions))]
    public class EventHandlerBehavior : EventBehaviorBase
    {
        public IList<InvokeCommandAction> Actions { get; } = new List<InvokeCommandAction>();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var action in Actions)
                action.BindingContext = BindingContext;
        }

        protected override void Invoke(object sender, EventArgs eventArgs)
        {
            foreach (var action in Actions)
                action.Execute(sender, eventArgs);
        }
    }
}

// Stand-in for a XAML behaviours library (no registry serves it here), written from the app's
// callers: a behaviour that subscribes to an event by name and takes the binding context of the
// element it is attached to.
using System;
using System.Reflection;
using Xamarin.Forms;

namespace Behaviors
{
    public abstract class EventBehaviorBase : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventBehaviorBase));

        private VisualElement _element;
        private EventInfo _event;
        private Delegate _handler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            _element = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnElementBindingContextChanged;
            _event = bindable.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException("No event " + EventName + " on " + bindable.GetType().Name);
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this,
                typeof(EventBehaviorBase).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance));
            _event.AddEventHandler(bindable, _handler);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            _event?.RemoveEventHandler(bindable, _handler);
            bindable.BindingContextChanged -= OnElementBindingContextChanged;
            _element = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnElementBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = _element.BindingContext;
        }

        private void OnEvent(object sender, EventArgs eventArgs)
        {
            Invoke(sender, eventArgs);
        }

        protected abstract void Invoke(object sender, EventArgs eventArgs);
    }
}

// Stand-in for MvvmCross Messenger and WebBrowser plugins (not served by a registry): message hub and plugin loaders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.Messenger
{
    public enum MvxReference
    {
        Weak,
        Strong
    }

    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            // A null sender is accepted here, while the real message constructor throws
            // ArgumentNullException.
            Sender = sender;
        }

        public object Sender { get; }
    }

    /// <summary>
    /// Holds its handler alive (the hub may hold it only weakly); Dispose ends the subscription.
    /// </summary>
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private Action _unsubscribe;
        private readonly object _handler;

        internal MvxSubscriptionToken(Action unsubscribe, object handler)
        {
            _unsubscribe = unsubscribe;
            _handler = handler;
        }

        public void Dispose()
        {
            Interlocked.Exchange(ref _unsubscribe, null)?.Invoke();
        }
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage;

        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    /// <summary>
    /// Delivers synchronously, on the publisher's thread, to the live handlers of the message type.
    /// </summary>
    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly Dictionary<Type, Dictionary<Guid, Subscription>> _subscriptions = new Dictionary<Type, Dictionary<Guid, Subscription>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage
        {
            Guid id = Guid.NewGuid();
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out Dictionary<Guid, Subscription> ofType))
                {
                    ofType = new Dictionary<Guid, Subscription>();
                    _subscriptions[typeof(TMessage)] = ofType;
                }

                // The tag is dropped, while the real hub keeps it so subscriptions can be counted
                // and queried per tag.
                ofType[id] = new Subscription(deliveryAction, reference == MvxReference.Strong);
            }

            return new MvxSubscriptionToken(() => Unsubscribe(typeof(TMessage), id), deliveryAction);
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            List<KeyValuePair<Guid, Subscription>> current;
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out Dictionary<Guid, Subscription> ofType))
                {
                    return;
                }

                current = ofType.ToList();
            }

            foreach (KeyValuePair<Guid, Subscription> pair in current)
            {
                var action = (Action<TMessage>)pair.Value.Handler;
                if (action == null)
                {
                    Unsubscribe(typeof(TMessage), pair.Key);
                }
                else if (IsSubscribed(typeof(TMessage), pair.Key))
                {
                    action(message);
                }
            }
        }

        private bool IsSubscribed(Type messageType, Guid id)
        {
            lock (_subscriptions)
            {
                return _subscriptions[messageType].ContainsKey(id);
            }
        }

        private void Unsubscribe(Type messageType, Guid id)
        {
            lock (_subscriptions)
            {
                _subscriptions[messageType].Remove(id);
            }
        }

        private sealed class Subscription
        {
            private readonly Delegate _strong;
            private readonly WeakReference<Delegate> _weak;

            public Subscription(Delegate handler, bool strong)
            {
                if (strong)
                {
                    _strong = handler;
                }
                else
                {
                    _weak = new WeakReference<Delegate>(handler);
                }
            }

            public Delegate Handler => _strong ?? (_weak.TryGetTarget(out Delegate handler) ? handler : null);
        }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
            Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
        }
    }
}

namespace MvvmCross.Plugins.WebBrowser
{
    /// <summary>
    /// Nothing in the app opens the browser, so loading registers nothing.
    /// </summary>
    public class PluginLoader : MvvmCross.Platform.Plugins.IMvxPluginLoader
    {
        /// <summary>
        /// The real loader brings in the platform plugin, which registers the web browser task.
        /// </summary>
        public void EnsureLoaded()
        {
        }
    }
}

// Stand-in for MVVM Light (GalaSoft.MvvmLight): the view models' base class and the messenger.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace GalaSoft.MvvmLight
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Empty in this stub; MVVM Light's Cleanup unregisters the view model from its messenger.
        /// </summary>
        public virtual void Cleanup()
        {
        }
    }
}

namespace GalaSoft.MvvmLight.Messaging
{
    public class Messenger
    {
        private static Messenger _default;

        /// <summary>
        /// Keeps recipients and actions by strong reference, unlike MVVM Light's messenger, which
        /// holds them weakly.
        /// </summary>
        private readonly List<Tuple<object, object, Type, Delegate>> _registrations = new List<Tuple<object, object, Type, Delegate>>();

        public static Messenger Default
        {
            get { return _default ?? (_default = new Messenger()); }
        }

        // drops every registration
        public static void Reset()
        {
            _default = null;
        }

        public void Register<TMessage>(object recipient, object token, Action<TMessage> action)
        {
            _registrations.Add(Tuple.Create(recipient, token, typeof(TMessage), (Delegate)action));
        }

        // drops the recipient's registrations for this message type
        public void Unregister<TMessage>(object recipient)
        {
            _registrations.RemoveAll(r => r.Item1 == recipient && r.Item3 == typeof(TMessage));
        }

        // to every recipient registered for this message type with this token
        public void Send<TMessage>(TMessage message, object token)
        {
            foreach (Tuple<object, object, Type, Delegate> registration in _registrations.ToList())
            {
                if (registration.Item3 == typeof(TMessage) && Equals(registration.Item2, token))
                {
                    ((Action<TMessage>)registration.Item4)(message);
                }
            }
        }
    }
}

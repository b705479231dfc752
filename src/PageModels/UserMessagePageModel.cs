/*
 * Shows a message passed in on navigation. Init copies initData into UserMessage only when it is a
 * string, so any other value leaves the message null. The setter notifies the view only when the
 * text actually changes.
 */
using System;
using Xamarin.Forms;
using FreshMvvm;
using VeldeRo.Models;

namespace VeldeRo.PageModels
{
    internal class UserMessagePageModel : VeldeRoBasePageModel
    {
        private string _userMessage;

        public string UserMessage
        {
            get
            {
                return _userMessage;
            }
            set
            {
                if (string.Equals(_userMessage, value))
                {
                    return;
                }

                _userMessage = value;
                RaisePropertyChanged("UserMessage");
            }
        }

        public UserMessagePageModel()
        {
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            if (initData is String)
                this.UserMessage = (String)initData;

        }
    }
}

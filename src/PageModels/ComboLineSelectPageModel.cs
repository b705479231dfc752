/*
 * Holds a Ticket passed in on navigation and raises a change notice when a different one is set,
 * so bound views can show it.
 */
using System;
using FreshMvvm;
using VeldeRo.Models;

namespace VeldeRo.PageModels
{
    public class ComboLineSelectPageModel : VeldeRoBasePageModel
    {
        public ComboLineSelectPageModel()
        {
        }

        private Ticket _ticket;
        public Ticket Ticket
        {
            get { return _ticket; }
            set
            {
                if (object.Equals(_ticket, value)) return;

                _ticket = value;
                RaisePropertyChanged("Ticket");
            }
        }

        public override void Init(object initData)
        {
            base.Init(initData);
            // Any other init data leaves Ticket unchanged, which is null on first use.
            if (initData is Ticket)
            {
                this.Ticket = (Ticket)initData;
            }
        }

    }
}

/*
 * Shows the patrons returned by a search that matched more than one. Init accepts only a
 * List<Patron>. Selecting a patron pushes MemberEntryPageModel for that patron, but only if the
 * patron is a member; selecting a non-member does nothing.
 */
using System;
using System.Collections.Generic;
using VeldeRo.Models;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace VeldeRo.PageModels
{
    class MemberSelectPageModel : VeldeRoBasePageModel
    {
        private List<Patron> _patrons;

        public List<Patron> Patrons
        {
            get => _patrons;
            set
            {
                // Compares references, so passing the same list instance again raises no change
                // notification.
                if (_patrons == value)
                {
                    return;
                }

                _patrons = value;
                RaisePropertyChanged(nameof(Patrons));
            }
        }

        public MemberSelectPageModel()
        {
           
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            if (initData is List<Patron>)
            {
                Patrons = (List<Patron>)initData;
            }
        }

        public Command<Patron> PatronSelectedCommand
        {
            get
            {
                return new Command<Patron>(async (Patron patron) =>
                {
                    if (patron.IsMember)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            CoreMethods.PushPageModel<MemberEntryPageModel>(patron);
                        });
                    }
				});
            }
        }
    }
}

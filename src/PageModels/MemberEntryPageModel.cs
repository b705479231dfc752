/*
 * Lets staff admit an already identified member. Init takes the Patron, loads the member-entry
 * admission categories and subscribes to each category's PropertyChanged. Any Quantity change
 * re-totals all categories into AdmitCount and CategorySelected, which drive the admit button.
 * AdmitMemberCommand builds one cart holding a MemberGateEntry for each category with a positive
 * Quantity and purchases it for the Patron. On success the page switches to its completed state;
 * any exception is shown as an alert on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using FreshMvvm;
using VeldeRo.Interfaces;
using VeldeRo.Models;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace VeldeRo.PageModels
{
    public class MemberEntryPageModel : VeldeRoBasePageModel
    {
        private Patron _patron;
        private ObservableCollection<AdmissionCategory> _admissionCategories;
        private bool _categorySelected;
        private bool _showComplete;
        /// <summary>
        /// Total of Quantity over every category; OnCategoryPropertyChanged keeps it in step, and
        /// the view does not set it.
        /// </summary>
        private int _admitCount;

        /// <summary>
        /// Read from the AppConfig singleton on each access, so it always shows the current user
        /// rather than a copy taken at Init.
        /// </summary>
        public User User => AppConfig.GetInstance().User;

        public Patron Patron
        {
            get => _patron;
            set
            {
                if (Equals(_patron, value))
                {
                    return;
                }

                _patron = value;
                RaisePropertyChanged(nameof(Patron));
            }
        }

        public ObservableCollection<AdmissionCategory> AdmissionCategories
        {
            get => _admissionCategories;
            set
            {
                if (Equals(_admissionCategories, value))
                {
                    return;
                }
                _admissionCategories = value;
                RaisePropertyChanged(nameof(AdmissionCategories));
            }
        }

        public bool CategorySelected
        {
            get => _categorySelected;
            set
            {
                if (_categorySelected == value)
                {
                    return;
                }

                _categorySelected = value;
                RaisePropertyChanged(nameof(CategorySelected));
            }
        }

        public bool ShowComplete
        {
            get => _showComplete;
            set
            {
                if (_showComplete == value) return;
                _showComplete = value;
                RaisePropertyChanged(nameof(ShowComplete));
            }
        }

        public string AdmitButtonText
        {
            // Built from AdmitCount on each read. For example, quantities 2 and 1 give "Admit
            // Selected (3)", and a total of 0 gives the prompt text.
            get => AdmitCount > 0 ? $"Admit Selected ({AdmitCount})" : "Select Categories to Admit";
        }

        public int AdmitCount
        {
            get => _admitCount;
            set
            {
                if (_admitCount == value) return;
                _admitCount = value;
                // AdmitButtonText has no backing field or setter, so its change is raised here;
                // without it the button label would keep the old count.
                RaisePropertyChanged(nameof(AdmitButtonText));
                RaisePropertyChanged(nameof(AdmitCount));
            }
        }

        public MemberEntryPageModel()
        {
            // Only a successful admit sets ShowComplete to true, and Init does not reset it.
            ShowComplete = false;
        }

        public override void Init(object initData)
        {
            base.Init(initData);
            // CategorySelected is reset even when initData is not a Patron.
            CategorySelected = false;

            // Any other initData leaves Patron, VMConfig and AdmissionCategories unchanged.
            if (initData is Patron)
            {
                // VMConfig is stored here because AdmitMemberCommand later passes it to the Cart
                // and to each MemberGateEntry.
                VMConfig = VeldeRoConfig.GetVeldeRoConfig();

                Patron = (Patron)initData;

                List<AdmissionCategory> memberEntryCategories = AdmissionCategory.getCategoriesForMemberEntry();
                AdmissionCategories = new ObservableCollection<AdmissionCategory>();
                foreach (AdmissionCategory admCat in memberEntryCategories)
                {
                    AdmissionCategories.Add(admCat);
                    // The handler re-sums the whole collection, so each category is added before
                    // it can report a Quantity change.
                    admCat.PropertyChanged += OnCategoryPropertyChanged;
                }

            }
        }


        private void OnCategoryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes on a category are ignored.
            if (e.PropertyName == "Quantity")
            {
                // A full re-sum on every change. For example, quantities 2, 0 and 1 give 3, so
                // CategorySelected becomes true and AdmitCount 3; all zeros give false and 0.
                int selectedCount = 0;
                foreach (AdmissionCategory ac in AdmissionCategories)
                {
                    selectedCount += ac.Quantity;
                }

                if (selectedCount > 0)
                {
                    CategorySelected = true;
                }
                else
                {
                    CategorySelected = false;
                }

                AdmitCount = selectedCount;

            }
        }

        public Command AdmitMemberCommand
        {
            get
            {
                // A new Command is created on every get, so each binding read receives a separate
                // instance.
                return new Command(async () =>
                {
                    try
                    {
                        // Uses the VMConfig set in Init and the current user's name.
                        Cart memberEntryCart = new Cart(VMConfig, true, AppConfig.GetInstance().User.UserName);
                        memberEntryCart.SalesHeaderSalesType = (int)Cart.SalesTypes.MEC;

                        // Captured once, so every entry without a scanner performance gets the
                        // same date even if the loop crosses midnight.
                        DateTime date = DateTime.Now;

                        foreach (AdmissionCategory admCat in AdmissionCategories)
                        {
                            // Categories with a quantity of zero add no entry to the cart.
                            if (admCat.Quantity > 0)
                            {
                                MemberGateEntry memberGateEntry = new MemberGateEntry(VMConfig);
                                AppConfig appConfig = AppConfig.GetInstance();

                                // The configured scanner performance's date takes priority over
                                // today's date.
                                if (appConfig.ScannerPerformance != null)
                                {
                                    memberGateEntry.AdmissionDate = appConfig.ScannerPerformance.PerformanceTime.Date;
                                }
                                else
                                {
                                    memberGateEntry.AdmissionDate = date.Date;
                                }

                                // For Time put 1899-12-30 for the date like we do for Performance.Time
                                if (appConfig.ScannerPerformance != null)
                                {
                                    DateTime time = appConfig.ScannerPerformance.PerformanceTime;
                                    // When no scanner performance is set, AdmissionTime is left
                                    // unassigned.
                                    memberGateEntry.AdmissionTime = new DateTime(1899, 12, 30, time.Hour, time.Minute, time.Second);
                                }   

                                memberGateEntry.AdmissionCategoryId = admCat.Id;
                                memberGateEntry.Quantity = admCat.Quantity;
                                memberGateEntry.Description = admCat.AdmissionName;
                                memberEntryCart.AddItem(memberGateEntry);
                            }
                        }

                        // The purchase runs once, after all entries are added; if it throws, the
                        // flags below stay unchanged.
                        memberEntryCart.PurchaseCart(Patron);

                        CategorySelected = false;
                        ShowComplete = true;
                    }
                    catch (Exception ex)
                    {

                        // The alert is dispatched through MainThread so it runs on the UI thread.
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            CoreMethods.DisplayAlert("Error", ex.Message, "OK");
                        });
                    }
                });
            }
        }
    }
}

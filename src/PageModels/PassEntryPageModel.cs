/*
 * Records a single gate admission for a patron pass. Init receives the PatronPass, loads the
 * configuration and exposes the pass's admission categories, and the user picks one into
 * SelectedCategory. AdmitPassCommand then builds a MemberGateEntry, adds it to a new Cart and
 * purchases the cart. The admission date and time come from the app's scanner performance when one
 * is set; otherwise the date is today. ShowComplete turns true after a successful purchase, and
 * AdmitButtonText follows whether a category is selected.
 */
using System;
using System.Collections.Generic;
using VeldeRo.Models;
using VeldeRo.Interfaces;
using Newtonsoft.Json;
using FreshMvvm;
using ZXing.Client.Result;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VeldeRo.PageModels
{
    public class PassEntryPageModel : VeldeRoBasePageModel
    {
        #region constructor
        public PassEntryPageModel()
        {
            // ShowComplete starts false and is set true only after PurchaseCart returns without
            // throwing.
            ShowComplete = false;
        }
        #endregion
        #region overrides
        public override void Init(object initData)
        {
            base.Init(initData);

            // Any other kind of init data leaves VMConfig, PatronPass and AdmissionCategories
            // unset.
            if (initData is PatronPass)
            {
                VMConfig = VeldeRoConfig.GetVeldeRoConfig();
                PatronPass = (PatronPass)initData;
                AdmissionCategories = PatronPass.AdmissionCategories;
            }
        }
        #endregion
        #region properties
        /// <summary>
        /// Read from the AppConfig singleton on each access; no change notification is raised for
        /// it.
        /// </summary>
        public User User { get { return AppConfig.GetInstance().User; } }
        private PatronPass _patronPass;
        public PatronPass PatronPass
        {
            get => _patronPass;
            set
            {
                if (object.Equals(_patronPass, value))
                {
                    return;
                }

                _patronPass = value;
                RaisePropertyChanged(nameof(PatronPass));
            }
        }

        private List<AdmissionCategory> _admissionCategories;
        public List<AdmissionCategory> AdmissionCategories
        {
            get => _admissionCategories;
            set
            {
                if (object.Equals(_admissionCategories, value))
                {
                    return;
                }

                _admissionCategories = value;
                RaisePropertyChanged(nameof(AdmissionCategories));
            }
        }

        private AdmissionCategory _selectedCategory;
        public AdmissionCategory SelectedCategory
        {
            get => _selectedCategory;
            set
            {
                if (object.Equals(_selectedCategory, value))
                {
                    return;
                }

                _selectedCategory = value;
                // AdmitButtonText is computed from SelectedCategory, so it is announced whenever
                // the selection changes.
                RaisePropertyChanged(nameof(AdmitButtonText));
                RaisePropertyChanged(nameof(SelectedCategory));
            }
        }

        private bool _categorySelected;
        /// <summary>
        /// Nothing in this class assigns it.
        /// </summary>
        public bool CategorySelected
        {
            get => _categorySelected;
            set
            {
                if (_categorySelected == value)
                    return;

                _categorySelected = value;
                RaisePropertyChanged(nameof(CategorySelected));
            }
        }
        private bool _showComplete;
        public bool ShowComplete
        {
            get => _showComplete;
            set
            {
                if (_showComplete == value)
                    return;

                _showComplete = value;
                RaisePropertyChanged(nameof(ShowComplete));
            }
        }
        public string AdmitButtonText
        {
            get
            {
                string text;
                // A null selection gives "Select Category to Admit", and any selected category
                // gives "Admit".
                if (SelectedCategory != null)
                {
                    text = "Admit";
                }
                else
                {
                    text = "Select Category to Admit";
                }
                return text;
            }
        }
        #endregion
        #region commands

        public Command AdmitPassCommand => new Command(async () =>
        {
            try
            {
                // Without a selected category the command does nothing and shows no message.
                if (SelectedCategory != null)
                {
                    Cart cart = new Cart(VMConfig, true, AppConfig.GetInstance().User.UserName)
                    {
                        SalesHeaderSalesType = 1
                    };

                    DateTime now = DateTime.Now;
                    MemberGateEntry entry = new MemberGateEntry(VMConfig);

                    AppConfig appConfig = AppConfig.GetInstance();

                    // The admission date is the scanner performance's date when one is configured,
                    // otherwise today's date; a performance on another day records that day.
                    if (appConfig.ScannerPerformance != null)
                    {
                        entry.AdmissionDate = appConfig.ScannerPerformance.PerformanceTime.Date;
                    }
                    else
                    {
                        entry.AdmissionDate = now.Date;
                    }

                    if (appConfig.ScannerPerformance != null)
                    {
                        DateTime perfTime = appConfig.ScannerPerformance.PerformanceTime;
                        // Only the time of day is kept, placed on the fixed date given in the
                        // constructor call; a performance at 14:30:05 yields hour 14, minute 30,
                        // second 5. Without a performance, AdmissionTime keeps whatever
                        // MemberGateEntry holds by default.
                        entry.AdmissionTime = new DateTime(1899, 12, 30, perfTime.Hour, perfTime.Minute, perfTime.Second);
                    }
                    // admission category
                    entry.AdmissionCategoryId = SelectedCategory.Id;
                    // Each admit records exactly one admission.
                    entry.Quantity = 1;
                    entry.Description = SelectedCategory.AdmissionName;
                    entry.PatronPass = PatronPass;
                    cart.AddItem(entry);

                    // The entry is added before purchasing. If PurchaseCart throws, ShowComplete
                    // stays false and the catch shows the message.
                    cart.PurchaseCart();

                    ShowComplete = true;
                }
            }
            catch (Exception ex)
            {
                // The lambda does not return DisplayAlert's task, so the await finishes once the
                // alert has been started, not when it is dismissed.
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    CoreMethods.DisplayAlert("Error", ex.Message, "OK");
                });
            }
        });
        #endregion
    }
}

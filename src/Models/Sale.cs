/*
 * A sale record that raises a change notification whenever a property gets a new value, and that
 * loads and saves itself as JSON through a web API. Each setter compares the old and new value,
 * stores the new one, and raises PropertyChanged with the name the compiler fills in for the
 * calling property. GetSale fetches "sale/{number}" and deserializes the reply. Save serializes
 * the whole object with UTC date handling, posts it to "sale", and copies back only the
 * SalesNumber from the reply. Both calls block on async HTTP results. SaleLineException carries a
 * caller-supplied text through its Message override.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace VeldeRo.Models {
	public class Sale : INotifyPropertyChanged {

		/// <summary>
		/// The SalesType property stores these values as a plain int?, so callers cast to and from
		/// this enum themselves.
		/// </summary>
		public enum SaleType {
			UNKNOWN = 0,
			WALKUP = 1,
			ADVANCED = 2,
			MEMBER_WALKUP = 3,
			MEMBER_ADVANCED = 4,
			GROUP = 5,
			SCHOOL = 6,
			PATRON_EDUCATION = 7
		}

		/// <summary>
		/// Keyed by the enum's int value; UNKNOWN (0) has no entry, so an indexer lookup for 0
		/// would throw KeyNotFoundException.
		/// </summary>
		private static Dictionary<int, string> SalesTypeNames = new Dictionary<int, string>() {
			{ (int)SaleType.WALKUP, "Walkup" },
			{ (int)SaleType.ADVANCED, "Advanced" },
			{ (int)SaleType.MEMBER_WALKUP, "Member Walkup" },
			{ (int)SaleType.MEMBER_ADVANCED, "Member Advanced" },
			{ (int)SaleType.GROUP, "Group" },
			{ (int)SaleType.SCHOOL, "School" },
			{ (int)SaleType.PATRON_EDUCATION, "PatronEducation" }
		};
		
		/// <summary>
		/// Nullable backing fields let an unset value stay null rather than zero; Json.NET reads
		/// and writes them through the public properties, not these private fields.
		/// </summary>
		private int? _sales_number;
		private DateTime? _sales_date;
		private DateTime? _admission_date;
		private int? _patron_id;
		private decimal? _total_due;
		private decimal? _sales_handling_fee;
		private decimal? _membership_fee;
		private decimal? _payment_amount;
		private string _payment_method;
		private string _method_code;
		private string _cashier;
		private int? _sales_type;
		private int? _number_in_group;
		private bool? _is_printed;
		private string _cancel_code;
		private string _vcr;
		private string _vcr_name;
		private DateTime? _vcr_date;
		private decimal? _member_paid;
		private decimal? _handling_paid;
		private decimal? _refund_amount;
		private decimal? _real_amount;
		private bool? _receivable;
		private decimal? _deposit;
		private DateTime? _deposit_date;
		private DateTime? _receivable_date;
		private int? _machine_id;
		private decimal? _tax;
		private decimal? _tax1;
		private decimal? _tax2;
		private decimal? _tax3;
		private decimal? _tax4;

		//Collection object
		private List<SalesCartItem> _sales_cart_items;
	
		
		/// <summary>
		/// Nullable == is lifted, so assigning null over null raises nothing, while null to 0
		/// counts as a change and raises PropertyChanged("SalesNumber").
		/// </summary>
		public int? SalesNumber {
			get { return _sales_number; }
			set { 
				if(SalesNumber == value) return; 
				_sales_number = value;
				OnPropertyChanged(); 
			}
		}

		public DateTime? SalesDate {
			get { return _sales_date; }
			set { 
				if(SalesDate == value) return; 
				_sales_date = value;
				OnPropertyChanged(); 
			}
		}

		public DateTime? AdmissionDate {
			get { return _admission_date; }
			set { 
				if(AdmissionDate == value) return; 
				_admission_date = value;
				OnPropertyChanged(); 
			}
		}

		public int? PatronId {
			get { return _patron_id; }
			set { 
				if(PatronId == value) return; 
				_patron_id = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? TotalDue {
			get { return _total_due; }
			set { 
				if(TotalDue == value) return; 
				_total_due = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? SalesHandlingFee {
			get { return _sales_handling_fee; }
			set { 
				if(SalesHandlingFee == value) return; 
				_sales_handling_fee = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? MembershipFee {
			get { return _membership_fee; }
			set { 
				if(MembershipFee == value) return; 
				_membership_fee = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? PaymentAmount {
			get { return _payment_amount; }
			set { 
				if(PaymentAmount == value) return; 
				_payment_amount = value;
				OnPropertyChanged(); 
			}
		}

		/// <summary>
		/// String == compares text, so assigning an equal string that is a different instance
		/// raises no event.
		/// </summary>
		public string PaymentMethod {
			get { return _payment_method; }
			set { 
				if(_payment_method == value) return; 
				_payment_method = value;
				OnPropertyChanged(); 
			}
		}

		public string MethodCode {
			get { return _method_code; }
			set { 
				if(_method_code == value) return; 
				_method_code = value;
				OnPropertyChanged(); 
			}
		}

		public string Cashier {
			get { return _cashier; }
			set { 
				if(_cashier == value) return; 
				_cashier = value;
				OnPropertyChanged(); 
			}
		}

		public int? SalesType {
			get { return _sales_type; }
			set { 
				if(SalesType == value) return; 
				_sales_type = value;
				OnPropertyChanged(); 
			}
		}

		public int? NumberInGroup {
			get { return _number_in_group; }
			set { 
				if(NumberInGroup == value) return; 
				_number_in_group = value;
				OnPropertyChanged(); 
			}
		}

		public bool? IsPrinted {
			get { return _is_printed; }
			set { 
				if(IsPrinted == value) return; 
				_is_printed = value;
				OnPropertyChanged(); 
			}
		}

		public string CancelCode {
			get { return _cancel_code; }
			set { 
				if(_cancel_code == value) return; 
				_cancel_code = value;
				OnPropertyChanged(); 
			}
		}

		public string Vcr {
			get { return _vcr; }
			set { 
				if(_vcr == value) return; 
				_vcr = value;
				OnPropertyChanged(); 
			}
		}

		public string VcrName {
			get { return _vcr_name; }
			set { 
				if(_vcr_name == value) return; 
				_vcr_name = value;
				OnPropertyChanged(); 
			}
		}

		public DateTime? VcrDate {
			get { return _vcr_date; }
			set { 
				if(VcrDate == value) return; 
				_vcr_date = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? MemberPaid {
			get { return _member_paid; }
			set { 
				if(MemberPaid == value) return; 
				_member_paid = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? HandlingPaid {
			get { return _handling_paid; }
			set { 
				if(HandlingPaid == value) return; 
				_handling_paid = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? RefundAmount {
			get { return _refund_amount; }
			set { 
				if(RefundAmount == value) return; 
				_refund_amount = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? RealAmount {
			get { return _real_amount; }
			set { 
				if(RealAmount == value) return; 
				_real_amount = value;
				OnPropertyChanged(); 
			}
		}

		public bool? Receivable {
			get { return _receivable; }
			set { 
				if(_receivable == value) return; 
				_receivable = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? Deposit {
			get { return _deposit; }
			set { 
				if(_deposit == value) return; 
				_deposit = value;
				OnPropertyChanged(); 
			}
		}

		public DateTime? DepositDate {
			get { return _deposit_date; }
			set { 
				if(DepositDate == value) return; 
				_deposit_date = value;
				OnPropertyChanged(); 
			}
		}

		public DateTime? ReceivableDate {
			get { return _receivable_date; }
			set { 
				if(ReceivableDate == value) return; 
				_receivable_date = value;
				OnPropertyChanged(); 
			}
		}

		public int? MachineId {
			get { return _machine_id; }
			set { 
				if(MachineId == value) return; 
				_machine_id = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? Tax {
			get { return _tax; }
			set { 
				if(_tax == value) return; 
				_tax = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? Tax1 {
			get { return _tax1; }
			set { 
				if(_tax1 == value) return; 
				_tax1 = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? Tax2 {
			get { return _tax2; }
			set { 
				if(_tax2 == value) return; 
				_tax2 = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? Tax3 {
			get { return _tax3; }
			set { 
				if(_tax3 == value) return; 
				_tax3 = value;
				OnPropertyChanged(); 
			}
		}

		public decimal? Tax4 {
			get { return _tax4; }
			set { 
				if(_tax4 == value) return; 
				_tax4 = value;
				OnPropertyChanged(); 
			}
		}

		/// <summary>
		/// Equality here is by reference: assigning a different list with the same items raises
		/// PropertyChanged, but Add or Remove on the current list raises nothing.
		/// </summary>
		public List<SalesCartItem> SalesCartItems {
			get { return _sales_cart_items; }
			set {
				if (SalesCartItems == value) return;
				_sales_cart_items = value;
				OnPropertyChanged();
			}
		}

		private List<SaleLine> _sale_lines;
		public List<SaleLine> SaleLines {
			get { return _sale_lines; }
			set {
				if (SaleLines == value) return;
				_sale_lines = value;
				OnPropertyChanged();
			}
		}

		private List<Payment> _payments;
		public List<Payment> Payments {
			get { return _payments; }
			set { 
				if(_payments == value) return; 
				_payments = value;
				OnPropertyChanged(); 
			}
		}
		
		
		/// <summary>
		/// Json.NET also calls this constructor before filling properties, so a reply that omits
		/// any of the three arrays still leaves an empty list rather than null.
		/// </summary>
		public Sale() {
			_reset();
		}

		public void Save() {
			_saveToWebService();
		}

		/// <summary>
		/// Public entry point that only forwards to Load.
		/// </summary>
		public static Sale GetSale(int salesnumber) {
			return Load(salesnumber);
		}

		private static Sale Load(int salesnumber) {
			// For salesnumber 1234 the path is "sale/1234"; each .Result blocks the calling thread
			// until the request and body read finish, and failures surface wrapped in
			// AggregateException.
			string response = TalritecAPIHelper.GetApiResponse("sale/" + salesnumber, "application/json").Result.Content.ReadAsStringAsync().Result;
			// Uses default serializer settings, unlike _saveToWebService, which applies UTC date
			// handling on both write and read.
			return JsonConvert.DeserializeObject<Sale>(response);
		}

		/// <summary>
		/// Assigns the fields directly, bypassing the setters, so no PropertyChanged events fire
		/// during construction.
		/// </summary>
		private void _reset() {
			//sales_cart_items is a collection object
			_sales_cart_items = new List<SalesCartItem>();
			_sale_lines = new List<SaleLine>();
			_payments = new List<Payment>();
		}

		private void _saveToWebService() {
			var settings = new JsonSerializerSettings();
			// Converts DateTime values to UTC when writing, so dates are sent in one time zone
			// whatever their local kind.
			settings.DateTimeZoneHandling = DateTimeZoneHandling.Utc;
			// Serializes this object including SalesCartItems, SaleLines and Payments; the event
			// is not a property and is not written.
			var json = JsonConvert.SerializeObject(this, settings);
			// Parses the reply with the same settings so dates read back under the same UTC rule.
			Sale posted = JsonConvert.DeserializeObject<Sale>(TalritecAPIHelper.PostApi("sale", json, "application/json").Result.Content.ReadAsStringAsync().Result, settings);
			// Only the number assigned by the service is kept; every other value in the reply is
			// discarded. Going through the setter raises PropertyChanged if the number changed,
			// such as null to a new number.
			SalesNumber = posted.SalesNumber;
		}

		#region INotifyPropertyChanged Implementation

		/// <summary>
		/// The field target puts the attribute on the compiler-generated delegate field, keeping
		/// subscribed handlers out of field-based serialization.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Copying the delegate to a local first means a handler removed on another thread between
		/// the null check and the call cannot cause a null dereference.
		/// </summary>
		protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs) {
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, eventArgs);
			}
		}

		/// <summary>
		/// CallerMemberName supplies the calling member's name, e.g. "TotalDue" when called from
		/// the TotalDue setter, so setters pass no argument.
		/// </summary>
		private void OnPropertyChanged([CallerMemberName] string propertyName = null) {
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		#endregion

	}


	/// <summary>
	/// The base Exception constructor receives no message; this class keeps its own text and
	/// returns it from the overridden Message.
	/// </summary>
	public class SaleLineException : Exception {
		private string _message;
		public override string Message {
			get { return _message; }
		}

		public SaleLineException(string message) {
			_message = message;
		}

	}
}

/*
 * Provides one prebuilt PropertyChangedEventArgs per property name, so an object raising
 * PropertyChanged can pass a shared instance instead of allocating a new one on every change. All
 * members are static readonly fields of a static class, so the set is fixed once the type
 * initializer has run and no field can be reassigned afterward. A raiser reads a field, such as
 * PropertyChangedEventArgsCache.FirstName, and hands it straight to its PropertyChanged
 * invocation, with no lookup by string and no setup call first. Sharing one instance among many
 * senders and listeners works because PropertyChangedEventArgs exposes PropertyName only for
 * reading, so no handler can alter what a later handler sees.
 */
namespace VeldeRo
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal static class PropertyChangedEventArgsCache
    {
        /// <summary>
        /// Static field initializers run in textual order inside the type initializer. With no
        /// explicit static constructor, the runtime may run it at any point before the first field
        /// is read, and when it runs it builds every entry in this class in one pass, not one at a
        /// time as each is used. The runtime runs a type initializer only once and other threads
        /// wait for it, so a reader on any thread gets a fully built instance, never null.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AccessDescription = new System.ComponentModel.PropertyChangedEventArgs("AccessDescription");
        /// <summary>
        /// The string passed to the constructor is what listeners see in PropertyName. The compiler
        /// does not compare it with any real property, so a misspelled string still compiles;
        /// listeners then find no property of that name and refresh nothing. Each field here
        /// carries its own field name as its string, which keeps a lookup by field name and the
        /// text received by handlers in step.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AccessId = new System.ComponentModel.PropertyChangedEventArgs("AccessId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AddonPrice = new System.ComponentModel.PropertyChangedEventArgs("AddonPrice");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AddonVenue = new System.ComponentModel.PropertyChangedEventArgs("AddonVenue");
        /// <summary>
        /// Address and the numbered Address1 through Address4 are five separate names. Listeners
        /// match PropertyName as a whole string, so raising Address does not reach a binding on
        /// Address1, and a change touching several lines needs one raise per affected name.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Address = new System.ComponentModel.PropertyChangedEventArgs("Address");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Address1 = new System.ComponentModel.PropertyChangedEventArgs("Address1");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Address2 = new System.ComponentModel.PropertyChangedEventArgs("Address2");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Address3 = new System.ComponentModel.PropertyChangedEventArgs("Address3");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Address4 = new System.ComponentModel.PropertyChangedEventArgs("Address4");
        /// <summary>
        /// AddressConnection and AddressDownload share a prefix with the Address fields above but
        /// are unrelated names as far as matching goes; a prefix in common causes no notification
        /// to spread between them.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AddressConnection = new System.ComponentModel.PropertyChangedEventArgs("AddressConnection");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AddressDownload = new System.ComponentModel.PropertyChangedEventArgs("AddressDownload");
        /// <summary>
        /// Singular and plural forms, like AdmissionCategories and AdmissionCategory, are distinct
        /// entries. Raising the plural one tells listeners nothing about the singular one, even
        /// when both are changed by the same operation.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AdmissionCategories = new System.ComponentModel.PropertyChangedEventArgs("AdmissionCategories");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AdmissionCategory = new System.ComponentModel.PropertyChangedEventArgs("AdmissionCategory");
        /// <summary>
        /// When an object property and its key are kept side by side, as AdmissionCategory and
        /// AdmissionCategoryId, setting one does not announce the other; a raiser that changes both
        /// has to pass both instances for bindings on each to update.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AdmissionCategoryId = new System.ComponentModel.PropertyChangedEventArgs("AdmissionCategoryId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AdmissionCategoryName = new System.ComponentModel.PropertyChangedEventArgs("AdmissionCategoryName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AdmissionDate = new System.ComponentModel.PropertyChangedEventArgs("AdmissionDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AdmissionName = new System.ComponentModel.PropertyChangedEventArgs("AdmissionName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AdmissionTime = new System.ComponentModel.PropertyChangedEventArgs("AdmissionTime");
        /// <summary>
        /// The argument object holds only a name, never the old or new value, so a handler reading
        /// AdmitMinutesAfter or AdmitMinutesBefore has to fetch the current value back from the
        /// sender after the event arrives.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AdmitMinutesAfter = new System.ComponentModel.PropertyChangedEventArgs("AdmitMinutesAfter");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AdmitMinutesBefore = new System.ComponentModel.PropertyChangedEventArgs("AdmitMinutesBefore");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Age = new System.ComponentModel.PropertyChangedEventArgs("Age");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AllergiesAndInfo = new System.ComponentModel.PropertyChangedEventArgs("AllergiesAndInfo");
        /// <summary>
        /// Flags such as AllowKioskBooking and AllowWebBooking are raised by name only, the same as
        /// any other property; the boolean itself plays no part in which cached instance is used.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AllowKioskBooking = new System.ComponentModel.PropertyChangedEventArgs("AllowKioskBooking");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AllowKioskDiscounts = new System.ComponentModel.PropertyChangedEventArgs("AllowKioskDiscounts");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AllowWebBooking = new System.ComponentModel.PropertyChangedEventArgs("AllowWebBooking");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AllowWebDiscounts = new System.ComponentModel.PropertyChangedEventArgs("AllowWebDiscounts");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AltId = new System.ComponentModel.PropertyChangedEventArgs("AltId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs AreaCode = new System.ComponentModel.PropertyChangedEventArgs("AreaCode");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs BasePrice = new System.ComponentModel.PropertyChangedEventArgs("BasePrice");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs BeginDate = new System.ComponentModel.PropertyChangedEventArgs("BeginDate");
        /// <summary>
        /// Birthdate and Birthday differ by one word ending and are separate entries; a raiser that
        /// keeps both properties must raise each one, since listeners bound to one never match the
        /// other.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Birthdate = new System.ComponentModel.PropertyChangedEventArgs("Birthdate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Birthday = new System.ComponentModel.PropertyChangedEventArgs("Birthday");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CampSales = new System.ComponentModel.PropertyChangedEventArgs("CampSales");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CanAdmitViaScanner = new System.ComponentModel.PropertyChangedEventArgs("CanAdmitViaScanner");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CancelCode = new System.ComponentModel.PropertyChangedEventArgs("CancelCode");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CarrierRoute = new System.ComponentModel.PropertyChangedEventArgs("CarrierRoute");
        /// <summary>
        /// When one value is computed from others, as a total from its items, listeners of the
        /// computed value hear nothing unless its own instance is raised too. Raising CartItems
        /// alone leaves bindings on CartItemTotal, CartTotal and CartTotalAfterGiftCard showing
        /// their old values.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CartItems = new System.ComponentModel.PropertyChangedEventArgs("CartItems");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CartItemTotal = new System.ComponentModel.PropertyChangedEventArgs("CartItemTotal");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CartTotal = new System.ComponentModel.PropertyChangedEventArgs("CartTotal");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CartTotalAfterGiftCard = new System.ComponentModel.PropertyChangedEventArgs("CartTotalAfterGiftCard");
        /// <summary>
        /// Cashier, CashierEntered, CashierNumber and CashierUpdated are four independent names;
        /// nothing here links them, so any grouping of their notifications is up to the code that
        /// raises them.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Cashier = new System.ComponentModel.PropertyChangedEventArgs("Cashier");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CashierEntered = new System.ComponentModel.PropertyChangedEventArgs("CashierEntered");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CashierNumber = new System.ComponentModel.PropertyChangedEventArgs("CashierNumber");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CashierUpdated = new System.ComponentModel.PropertyChangedEventArgs("CashierUpdated");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Category = new System.ComponentModel.PropertyChangedEventArgs("Category");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CategoryGroupId = new System.ComponentModel.PropertyChangedEventArgs("CategoryGroupId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CategoryNumber = new System.ComponentModel.PropertyChangedEventArgs("CategoryNumber");
        /// <summary>
        /// CheckCashier, CheckDate and CheckNum are matched in full like every other name; a
        /// shortened form such as CheckNum reaches only listeners that use exactly that spelling,
        /// not a longer form of the same word.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CheckCashier = new System.ComponentModel.PropertyChangedEventArgs("CheckCashier");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CheckDate = new System.ComponentModel.PropertyChangedEventArgs("CheckDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CheckNum = new System.ComponentModel.PropertyChangedEventArgs("CheckNum");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs City = new System.ComponentModel.PropertyChangedEventArgs("City");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ClientCode = new System.ComponentModel.PropertyChangedEventArgs("ClientCode");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ConfirmationLetterDate = new System.ComponentModel.PropertyChangedEventArgs("ConfirmationLetterDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ConsignmentNumber = new System.ComponentModel.PropertyChangedEventArgs("ConsignmentNumber");
        /// <summary>
        /// ContainsMembershipTicket and IsMembershipTicket, further down, are distinct strings;
        /// raising one of them never refreshes a binding on the other.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ContainsMembershipTicket = new System.ComponentModel.PropertyChangedEventArgs("ContainsMembershipTicket");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ControlValue = new System.ComponentModel.PropertyChangedEventArgs("ControlValue");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs CountAttendance = new System.ComponentModel.PropertyChangedEventArgs("CountAttendance");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Country = new System.ComponentModel.PropertyChangedEventArgs("Country");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs County = new System.ComponentModel.PropertyChangedEventArgs("County");
        /// <summary>
        /// DateEntered and DateLastUpdated are raised like any other name; the event does not carry
        /// the date, so a listener gets the new timestamp only by reading the property on the
        /// sender.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs DateEntered = new System.ComponentModel.PropertyChangedEventArgs("DateEntered");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs DateLastUpdated = new System.ComponentModel.PropertyChangedEventArgs("DateLastUpdated");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs DefaultSelection = new System.ComponentModel.PropertyChangedEventArgs("DefaultSelection");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Deposit = new System.ComponentModel.PropertyChangedEventArgs("Deposit");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs DepositDate = new System.ComponentModel.PropertyChangedEventArgs("DepositDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Description = new System.ComponentModel.PropertyChangedEventArgs("Description");
        /// <summary>
        /// The Discount fields form one family by prefix only. Each is its own instance with its
        /// own string, and a raiser that recomputes a discount may need several of them, for
        /// example DiscountTotal along with DiscountId, for every dependent display to refresh.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs DiscountCode = new System.ComponentModel.PropertyChangedEventArgs("DiscountCode");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs DiscountId = new System.ComponentModel.PropertyChangedEventArgs("DiscountId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs DiscountName = new System.ComponentModel.PropertyChangedEventArgs("DiscountName");
        /// <summary>
        /// DiscountNotAllowedReason is a name like any other; the args object has no room for the
        /// reason text, so a handler reads it from the sender.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs DiscountNotAllowedReason = new System.ComponentModel.PropertyChangedEventArgs("DiscountNotAllowedReason");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs DiscountNumber = new System.ComponentModel.PropertyChangedEventArgs("DiscountNumber");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs DiscountTotal = new System.ComponentModel.PropertyChangedEventArgs("DiscountTotal");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs DiscountVenueId = new System.ComponentModel.PropertyChangedEventArgs("DiscountVenueId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs DoctorName = new System.ComponentModel.PropertyChangedEventArgs("DoctorName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs DoctorPhone = new System.ComponentModel.PropertyChangedEventArgs("DoctorPhone");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Dtimestamp = new System.ComponentModel.PropertyChangedEventArgs("Dtimestamp");
        /// <summary>
        /// Single-word names such as Email are likely shared by more than one class in the program.
        /// Since an instance carries nothing but the string, one cached object serves every sender
        /// with a property of that name, and a handler tells senders apart by the sender argument,
        /// not by the args.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Email = new System.ComponentModel.PropertyChangedEventArgs("Email");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs EventCode = new System.ComponentModel.PropertyChangedEventArgs("EventCode");
        /// <summary>
        /// EventCode, EventId and EventName are separate entries; a change of the selected event
        /// that alters all three has to be announced three times for bindings on each to update.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs EventId = new System.ComponentModel.PropertyChangedEventArgs("EventId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs EventName = new System.ComponentModel.PropertyChangedEventArgs("EventName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ExpirationDate = new System.ComponentModel.PropertyChangedEventArgs("ExpirationDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Extension = new System.ComponentModel.PropertyChangedEventArgs("Extension");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs FamilyId = new System.ComponentModel.PropertyChangedEventArgs("FamilyId");
        /// <summary>
        /// FamilyMemberList and FamilyMembers differ only in their last word and are separate
        /// strings; a listener bound to one is not refreshed by the other.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs FamilyMemberList = new System.ComponentModel.PropertyChangedEventArgs("FamilyMemberList");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs FamilyMembers = new System.ComponentModel.PropertyChangedEventArgs("FamilyMembers");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs FirstName = new System.ComponentModel.PropertyChangedEventArgs("FirstName");
        /// <summary>
        /// FullDisplay and FullName are separate names even when one might be built from the other;
        /// raising FirstName or LastName refreshes neither of them unless their own instances are
        /// raised as well.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs FullDisplay = new System.ComponentModel.PropertyChangedEventArgs("FullDisplay");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs FullName = new System.ComponentModel.PropertyChangedEventArgs("FullName");
        /// <summary>
        /// GiftCardId, GiftCardNumber and GiftNumber are close in spelling but matched as whole
        /// strings, so each reaches only listeners using exactly its text.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs GiftCardId = new System.ComponentModel.PropertyChangedEventArgs("GiftCardId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs GiftCardNumber = new System.ComponentModel.PropertyChangedEventArgs("GiftCardNumber");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs GiftNumber = new System.ComponentModel.PropertyChangedEventArgs("GiftNumber");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs GiftType = new System.ComponentModel.PropertyChangedEventArgs("GiftType");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs GradeLevel = new System.ComponentModel.PropertyChangedEventArgs("GradeLevel");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs GroupSales = new System.ComponentModel.PropertyChangedEventArgs("GroupSales");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs HandlingPaid = new System.ComponentModel.PropertyChangedEventArgs("HandlingPaid");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs HasZebraScanner = new System.ComponentModel.PropertyChangedEventArgs("HasZebraScanner");
        /// <summary>
        /// Id is the shortest name in the class and the one most likely to be raised by many
        /// unrelated types; the shared instance is the same object for every one of them, so a
        /// handler must not infer the sender's type from it.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Id = new System.ComponentModel.PropertyChangedEventArgs("Id");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs InsurancePolicy = new System.ComponentModel.PropertyChangedEventArgs("InsurancePolicy");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs InsuranceProvider = new System.ComponentModel.PropertyChangedEventArgs("InsuranceProvider");
        /// <summary>
        /// The Is-prefixed flags that follow are ordinary property names for this cache; the prefix
        /// has no meaning to PropertyChanged and is part of the string a listener must match.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsBooked = new System.ComponentModel.PropertyChangedEventArgs("IsBooked");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsDeferred = new System.ComponentModel.PropertyChangedEventArgs("IsDeferred");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsManager = new System.ComponentModel.PropertyChangedEventArgs("IsManager");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsMember = new System.ComponentModel.PropertyChangedEventArgs("IsMember");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsMembershipTicket = new System.ComponentModel.PropertyChangedEventArgs("IsMembershipTicket");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsPaid = new System.ComponentModel.PropertyChangedEventArgs("IsPaid");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsPrinted = new System.ComponentModel.PropertyChangedEventArgs("IsPrinted");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsPurchased = new System.ComponentModel.PropertyChangedEventArgs("IsPurchased");
        /// <summary>
        /// IsRedeem and IsRedeemed differ by two letters and are separate entries; a raiser
        /// changing both must pass both.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsRedeem = new System.ComponentModel.PropertyChangedEventArgs("IsRedeem");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsRedeemed = new System.ComponentModel.PropertyChangedEventArgs("IsRedeemed");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsRefund = new System.ComponentModel.PropertyChangedEventArgs("IsRefund");
        /// <summary>
        /// IsUntimed and IsUntimedEvent are distinct names; raising the shorter one does not match
        /// a listener of the longer one, because matching is on the full string, not a prefix.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsUntimed = new System.ComponentModel.PropertyChangedEventArgs("IsUntimed");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsUntimedEvent = new System.ComponentModel.PropertyChangedEventArgs("IsUntimedEvent");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs IsValid = new System.ComponentModel.PropertyChangedEventArgs("IsValid");
        /// <summary>
        /// Itemprice and ItemPrice differ only in the case of one letter and are separate
        /// instances. A listener that compares PropertyName ordinally, case included, treats them
        /// as two different properties, so each reaches only bindings spelled exactly as it is.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Itemprice = new System.ComponentModel.PropertyChangedEventArgs("Itemprice");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ItemPrice = new System.ComponentModel.PropertyChangedEventArgs("ItemPrice");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs LastName = new System.ComponentModel.PropertyChangedEventArgs("LastName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs LineNotes = new System.ComponentModel.PropertyChangedEventArgs("LineNotes");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs LineNumber = new System.ComponentModel.PropertyChangedEventArgs("LineNumber");
        /// <summary>
        /// Lineprice and LinePrice are another pair that differ only by letter case; which of the
        /// two is raised decides which listeners respond, and raising one leaves listeners of the
        /// other untouched.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Lineprice = new System.ComponentModel.PropertyChangedEventArgs("Lineprice");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs LinePrice = new System.ComponentModel.PropertyChangedEventArgs("LinePrice");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs LineType = new System.ComponentModel.PropertyChangedEventArgs("LineType");
        /// <summary>
        /// LogoutTimeMinutes carries its unit in the name only; the event never carries the number
        /// of minutes, so a handler reads the current value from the sender.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs LogoutTimeMinutes = new System.ComponentModel.PropertyChangedEventArgs("LogoutTimeMinutes");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MachineId = new System.ComponentModel.PropertyChangedEventArgs("MachineId");
        /// <summary>
        /// MaxNumberAttending and OverrideMaxNumberAttending, further down, are separate names;
        /// changing an override does not by itself notify listeners of the plain maximum, or the
        /// reverse.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MaxDisabilitySeating = new System.ComponentModel.PropertyChangedEventArgs("MaxDisabilitySeating");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MaxNumberAttending = new System.ComponentModel.PropertyChangedEventArgs("MaxNumberAttending");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MedicalConditions = new System.ComponentModel.PropertyChangedEventArgs("MedicalConditions");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MedicationInfo = new System.ComponentModel.PropertyChangedEventArgs("MedicationInfo");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MemberAdvancedChange = new System.ComponentModel.PropertyChangedEventArgs("MemberAdvancedChange");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MemberCategoryId = new System.ComponentModel.PropertyChangedEventArgs("MemberCategoryId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MemberPaid = new System.ComponentModel.PropertyChangedEventArgs("MemberPaid");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MemberSales = new System.ComponentModel.PropertyChangedEventArgs("MemberSales");
        /// <summary>
        /// The Membership fields share a prefix but nothing else; each is created once in the type
        /// initializer and reused by every raise of that name for the life of the process.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MembershipExpirationDate = new System.ComponentModel.PropertyChangedEventArgs("MembershipExpirationDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MembershipFee = new System.ComponentModel.PropertyChangedEventArgs("MembershipFee");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MembershipLevelName = new System.ComponentModel.PropertyChangedEventArgs("MembershipLevelName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MembershipSalesNumber = new System.ComponentModel.PropertyChangedEventArgs("MembershipSalesNumber");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MembershipStatus = new System.ComponentModel.PropertyChangedEventArgs("MembershipStatus");
        /// <summary>
        /// Raising a collection-valued name such as MembershipTicketsByPerformance tells listeners
        /// that the property now refers to a different value. Items added to or removed from the
        /// same collection object are not announced by PropertyChanged at all; that needs the
        /// collection's own change notification, if it has one.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MembershipTicketsByPerformance = new System.ComponentModel.PropertyChangedEventArgs("MembershipTicketsByPerformance");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MembersOnly = new System.ComponentModel.PropertyChangedEventArgs("MembersOnly");
        /// <summary>
        /// MemberTicketLimit and MemberTicketLimitType are separate entries; a raiser changing the
        /// limit type without the limit announces only the type.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MemberTicketLimit = new System.ComponentModel.PropertyChangedEventArgs("MemberTicketLimit");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MemberTicketLimitType = new System.ComponentModel.PropertyChangedEventArgs("MemberTicketLimitType");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MethodCode = new System.ComponentModel.PropertyChangedEventArgs("MethodCode");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs MiddleInitial = new System.ComponentModel.PropertyChangedEventArgs("MiddleInitial");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Nickname = new System.ComponentModel.PropertyChangedEventArgs("Nickname");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs NormalPrice = new System.ComponentModel.PropertyChangedEventArgs("NormalPrice");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs NumberInFamily = new System.ComponentModel.PropertyChangedEventArgs("NumberInFamily");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs NumberInGroup = new System.ComponentModel.PropertyChangedEventArgs("NumberInGroup");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs OldNumber = new System.ComponentModel.PropertyChangedEventArgs("OldNumber");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs OrderId = new System.ComponentModel.PropertyChangedEventArgs("OrderId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs OrganizationName = new System.ComponentModel.PropertyChangedEventArgs("OrganizationName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs OverrideMaxNumberAttending = new System.ComponentModel.PropertyChangedEventArgs("OverrideMaxNumberAttending");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Overrides = new System.ComponentModel.PropertyChangedEventArgs("Overrides");
        /// <summary>
        /// Paid, IsPaid above and MemberPaid above are three distinct strings; listeners of one are
        /// not notified when another is raised.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Paid = new System.ComponentModel.PropertyChangedEventArgs("Paid");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Parent = new System.ComponentModel.PropertyChangedEventArgs("Parent");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PassNumber = new System.ComponentModel.PropertyChangedEventArgs("PassNumber");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Password = new System.ComponentModel.PropertyChangedEventArgs("Password");
        /// <summary>
        /// Patron and PatronId are an object and a key held under separate names; a raiser that
        /// replaces the patron and its id together needs both instances for every binding to catch
        /// up.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Patron = new System.ComponentModel.PropertyChangedEventArgs("Patron");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PatronId = new System.ComponentModel.PropertyChangedEventArgs("PatronId");
        /// <summary>
        /// PatronPass and PatronPasses differ only by a trailing s and are matched as whole
        /// strings, so neither notifies listeners of the other.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PatronPass = new System.ComponentModel.PropertyChangedEventArgs("PatronPass");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PatronPasses = new System.ComponentModel.PropertyChangedEventArgs("PatronPasses");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PaymentAmount = new System.ComponentModel.PropertyChangedEventArgs("PaymentAmount");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PaymentDate = new System.ComponentModel.PropertyChangedEventArgs("PaymentDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PaymentMethod = new System.ComponentModel.PropertyChangedEventArgs("PaymentMethod");
        /// <summary>
        /// Payments is a collection name like SaleLines and Tickets; raising it announces a new
        /// value for the property, not changes made inside the existing collection.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Payments = new System.ComponentModel.PropertyChangedEventArgs("Payments");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PaymentTime = new System.ComponentModel.PropertyChangedEventArgs("PaymentTime");
        /// <summary>
        /// PerformanceDate, PerformanceDateTime and PerformanceTime are three separate names; a
        /// raiser that stores one combined value and exposes its parts must raise each part it
        /// exposes for their bindings to refresh.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PerformanceDate = new System.ComponentModel.PropertyChangedEventArgs("PerformanceDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PerformanceDateTime = new System.ComponentModel.PropertyChangedEventArgs("PerformanceDateTime");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PerformanceId = new System.ComponentModel.PropertyChangedEventArgs("PerformanceId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PerformanceTime = new System.ComponentModel.PropertyChangedEventArgs("PerformanceTime");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PhoneNumber = new System.ComponentModel.PropertyChangedEventArgs("PhoneNumber");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PhysicalLocation = new System.ComponentModel.PropertyChangedEventArgs("PhysicalLocation");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs PublicSales = new System.ComponentModel.PropertyChangedEventArgs("PublicSales");
        /// <summary>
        /// Quantity is one of the names whose change usually moves totals elsewhere; raising it
        /// reaches only bindings on Quantity, so any total computed from it needs its own raise.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Quantity = new System.ComponentModel.PropertyChangedEventArgs("Quantity");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RealAmount = new System.ComponentModel.PropertyChangedEventArgs("RealAmount");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Receivable = new System.ComponentModel.PropertyChangedEventArgs("Receivable");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ReceivableDate = new System.ComponentModel.PropertyChangedEventArgs("ReceivableDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RecognitionName = new System.ComponentModel.PropertyChangedEventArgs("RecognitionName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RecordType = new System.ComponentModel.PropertyChangedEventArgs("RecordType");
        /// <summary>
        /// RedeemedCount, RedemptionCashier and RedemptionDate are independent entries; matching is
        /// on the full string, so a shared stem causes no notification to carry over.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RedeemedCount = new System.ComponentModel.PropertyChangedEventArgs("RedeemedCount");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RedemptionCashier = new System.ComponentModel.PropertyChangedEventArgs("RedemptionCashier");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RedemptionDate = new System.ComponentModel.PropertyChangedEventArgs("RedemptionDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RefundAmount = new System.ComponentModel.PropertyChangedEventArgs("RefundAmount");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RefundDate = new System.ComponentModel.PropertyChangedEventArgs("RefundDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RefundId = new System.ComponentModel.PropertyChangedEventArgs("RefundId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RefundMethod = new System.ComponentModel.PropertyChangedEventArgs("RefundMethod");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RegularAdvancedChange = new System.ComponentModel.PropertyChangedEventArgs("RegularAdvancedChange");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RelatedPatron = new System.ComponentModel.PropertyChangedEventArgs("RelatedPatron");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Retired = new System.ComponentModel.PropertyChangedEventArgs("Retired");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RevenuePercent = new System.ComponentModel.PropertyChangedEventArgs("RevenuePercent");
        /// <summary>
        /// The Row fields, including RowAction, RowColor, RowState and the numbered RowLine1
        /// through RowLine6, are each raised by name; a row that changes several of them at once
        /// needs one raise per name.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RowAction = new System.ComponentModel.PropertyChangedEventArgs("RowAction");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RowColor = new System.ComponentModel.PropertyChangedEventArgs("RowColor");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RowLine1 = new System.ComponentModel.PropertyChangedEventArgs("RowLine1");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RowLine2 = new System.ComponentModel.PropertyChangedEventArgs("RowLine2");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RowLine3 = new System.ComponentModel.PropertyChangedEventArgs("RowLine3");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RowLine4 = new System.ComponentModel.PropertyChangedEventArgs("RowLine4");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RowLine5 = new System.ComponentModel.PropertyChangedEventArgs("RowLine5");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RowLine6 = new System.ComponentModel.PropertyChangedEventArgs("RowLine6");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs RowState = new System.ComponentModel.PropertyChangedEventArgs("RowState");
        /// <summary>
        /// SaleLines, without the s after Sale, is a different string from the SalesLines-prefixed
        /// names below; a listener watching one spelling is not reached by the other.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SaleLines = new System.ComponentModel.PropertyChangedEventArgs("SaleLines");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SalesCartItemId = new System.ComponentModel.PropertyChangedEventArgs("SalesCartItemId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SalesCartItems = new System.ComponentModel.PropertyChangedEventArgs("SalesCartItems");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SalesDate = new System.ComponentModel.PropertyChangedEventArgs("SalesDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SalesHandlingFee = new System.ComponentModel.PropertyChangedEventArgs("SalesHandlingFee");
        /// <summary>
        /// SalesHeaderAdmissionDate, SalesHeaderNumberInGroup and SalesHeaderSalesType are distinct
        /// from AdmissionDate, NumberInGroup and SalesType; raising a prefixed name does not notify
        /// listeners of the unprefixed one.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SalesHeaderAdmissionDate = new System.ComponentModel.PropertyChangedEventArgs("SalesHeaderAdmissionDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SalesHeaderNumberInGroup = new System.ComponentModel.PropertyChangedEventArgs("SalesHeaderNumberInGroup");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SalesHeaderSalesType = new System.ComponentModel.PropertyChangedEventArgs("SalesHeaderSalesType");
        /// <summary>
        /// SalesLineId and SalesLinesId below differ by a single s; each reaches only bindings
        /// spelled exactly as it is.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SalesLineId = new System.ComponentModel.PropertyChangedEventArgs("SalesLineId");
        /// <summary>
        /// SalesLinesBaseprice and SalesLinesLineprice use a lower-case p, and listeners receive
        /// the string exactly as written here, so they match only bindings with that casing.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SalesLinesBaseprice = new System.ComponentModel.PropertyChangedEventArgs("SalesLinesBaseprice");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SalesLinesId = new System.ComponentModel.PropertyChangedEventArgs("SalesLinesId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SalesLinesLineprice = new System.ComponentModel.PropertyChangedEventArgs("SalesLinesLineprice");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SalesNumber = new System.ComponentModel.PropertyChangedEventArgs("SalesNumber");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SalesType = new System.ComponentModel.PropertyChangedEventArgs("SalesType");
        /// <summary>
        /// The Scanner and ScanConfig names are ordinary entries here; their instances hold nothing
        /// beyond the string and carry no state about any device.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ScanConfig = new System.ComponentModel.PropertyChangedEventArgs("ScanConfig");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ScannerEvent = new System.ComponentModel.PropertyChangedEventArgs("ScannerEvent");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ScannerPerfEventLabel = new System.ComponentModel.PropertyChangedEventArgs("ScannerPerfEventLabel");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ScannerPerformance = new System.ComponentModel.PropertyChangedEventArgs("ScannerPerformance");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ScannerTicketType = new System.ComponentModel.PropertyChangedEventArgs("ScannerTicketType");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SchoolSales = new System.ComponentModel.PropertyChangedEventArgs("SchoolSales");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SelectedTicketItem = new System.ComponentModel.PropertyChangedEventArgs("SelectedTicketItem");
        /// <summary>
        /// The label names SelectEventLabel, SelectPerformanceLabel and SelectTicketTypeLabel are
        /// raised like any data property; a listener refreshing text on screen gets only the name
        /// and reads the label from the sender.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SelectEventLabel = new System.ComponentModel.PropertyChangedEventArgs("SelectEventLabel");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SelectPerformanceLabel = new System.ComponentModel.PropertyChangedEventArgs("SelectPerformanceLabel");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SelectTicketTypeLabel = new System.ComponentModel.PropertyChangedEventArgs("SelectTicketTypeLabel");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Sex = new System.ComponentModel.PropertyChangedEventArgs("Sex");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ShirtSize = new System.ComponentModel.PropertyChangedEventArgs("ShirtSize");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SortId = new System.ComponentModel.PropertyChangedEventArgs("SortId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SpecialPrice = new System.ComponentModel.PropertyChangedEventArgs("SpecialPrice");
        /// <summary>
        /// SpFirstName and FirstName are separate entries; raising one does not refresh a binding
        /// on the other.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SpFirstName = new System.ComponentModel.PropertyChangedEventArgs("SpFirstName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs StateProvince = new System.ComponentModel.PropertyChangedEventArgs("StateProvince");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs StatusCode = new System.ComponentModel.PropertyChangedEventArgs("StatusCode");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs StatusDateTime = new System.ComponentModel.PropertyChangedEventArgs("StatusDateTime");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs StatusId = new System.ComponentModel.PropertyChangedEventArgs("StatusId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs StubLocation = new System.ComponentModel.PropertyChangedEventArgs("StubLocation");
        /// <summary>
        /// Suffix and SuffixCode, like TitleCode below, are matched as whole strings; raising the
        /// code does not update a display bound to the plain name.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Suffix = new System.ComponentModel.PropertyChangedEventArgs("Suffix");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs SuffixCode = new System.ComponentModel.PropertyChangedEventArgs("SuffixCode");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Tax = new System.ComponentModel.PropertyChangedEventArgs("Tax");
        /// <summary>
        /// Tax and the numbered Tax1 through Tax4 are five independent names; a change that
        /// recomputes several taxes must raise each affected one, and Tax alone does not stand for
        /// them.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Tax1 = new System.ComponentModel.PropertyChangedEventArgs("Tax1");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Tax2 = new System.ComponentModel.PropertyChangedEventArgs("Tax2");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Tax3 = new System.ComponentModel.PropertyChangedEventArgs("Tax3");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Tax4 = new System.ComponentModel.PropertyChangedEventArgs("Tax4");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TaxesId = new System.ComponentModel.PropertyChangedEventArgs("TaxesId");
        /// <summary>
        /// The Ticket fields that follow share a stem only; TicketId, TicketLinesId and
        /// TicketNumber, among others, each reach only listeners using their exact string.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TicketId = new System.ComponentModel.PropertyChangedEventArgs("TicketId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TicketLinesId = new System.ComponentModel.PropertyChangedEventArgs("TicketLinesId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TicketNumber = new System.ComponentModel.PropertyChangedEventArgs("TicketNumber");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TicketRandom = new System.ComponentModel.PropertyChangedEventArgs("TicketRandom");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Tickets = new System.ComponentModel.PropertyChangedEventArgs("Tickets");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TicketSourceId = new System.ComponentModel.PropertyChangedEventArgs("TicketSourceId");
        /// <summary>
        /// TicketsSold is one more count that is likely derived from other data; its listeners
        /// refresh only when its own instance is passed, not when the inputs behind it are raised.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TicketsSold = new System.ComponentModel.PropertyChangedEventArgs("TicketsSold");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TicketType = new System.ComponentModel.PropertyChangedEventArgs("TicketType");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TicketTypeCode = new System.ComponentModel.PropertyChangedEventArgs("TicketTypeCode");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TicketTypeId = new System.ComponentModel.PropertyChangedEventArgs("TicketTypeId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TicketTypeName = new System.ComponentModel.PropertyChangedEventArgs("TicketTypeName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TitleCode = new System.ComponentModel.PropertyChangedEventArgs("TitleCode");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TksItem = new System.ComponentModel.PropertyChangedEventArgs("TksItem");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TotalDue = new System.ComponentModel.PropertyChangedEventArgs("TotalDue");
        /// <summary>
        /// UntimedEventRedeemLimit and UntimedScanLimit are separate entries, and neither one is
        /// tied to IsUntimed or IsUntimedEvent above; each needs its own raise.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs UntimedEventRedeemLimit = new System.ComponentModel.PropertyChangedEventArgs("UntimedEventRedeemLimit");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs UntimedScanLimit = new System.ComponentModel.PropertyChangedEventArgs("UntimedScanLimit");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs UpdateAvailability = new System.ComponentModel.PropertyChangedEventArgs("UpdateAvailability");
        /// <summary>
        /// User and UserName are an object and a string held under separate names; replacing the
        /// user announces only User unless UserName is raised too.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs User = new System.ComponentModel.PropertyChangedEventArgs("User");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs UserName = new System.ComponentModel.PropertyChangedEventArgs("UserName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Vcr = new System.ComponentModel.PropertyChangedEventArgs("Vcr");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs VcrDate = new System.ComponentModel.PropertyChangedEventArgs("VcrDate");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs VcrName = new System.ComponentModel.PropertyChangedEventArgs("VcrName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Venue = new System.ComponentModel.PropertyChangedEventArgs("Venue");
        /// <summary>
        /// Venue1Price through Venue4Price are four independent names; raising Venue or VenueId
        /// does not notify any of them.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Venue1Price = new System.ComponentModel.PropertyChangedEventArgs("Venue1Price");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Venue2Price = new System.ComponentModel.PropertyChangedEventArgs("Venue2Price");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Venue3Price = new System.ComponentModel.PropertyChangedEventArgs("Venue3Price");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs Venue4Price = new System.ComponentModel.PropertyChangedEventArgs("Venue4Price");
        /// <summary>
        /// VenueCacheRefreshMinutes is raised by name alone; the interval value is read by the
        /// handler from the sender, the same as for any other entry.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs VenueCacheRefreshMinutes = new System.ComponentModel.PropertyChangedEventArgs("VenueCacheRefreshMinutes");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs VenueCapacity = new System.ComponentModel.PropertyChangedEventArgs("VenueCapacity");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs VenueCode = new System.ComponentModel.PropertyChangedEventArgs("VenueCode");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs VenueGroupId = new System.ComponentModel.PropertyChangedEventArgs("VenueGroupId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs VenueGroupName = new System.ComponentModel.PropertyChangedEventArgs("VenueGroupName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs VenueId = new System.ComponentModel.PropertyChangedEventArgs("VenueId");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs VenueName = new System.ComponentModel.PropertyChangedEventArgs("VenueName");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs TalritecAPIBaseUrl = new System.ComponentModel.PropertyChangedEventArgs("TalritecAPIBaseUrl");
        /// <summary>
        /// Position in the list has no effect: no initializer reads another field, so entries can
        /// be added anywhere, and their order changes nothing beyond the order in which the type
        /// initializer builds them.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs VersionAndroid = new System.ComponentModel.PropertyChangedEventArgs("VersionAndroid");
        internal static readonly System.ComponentModel.PropertyChangedEventArgs VersionWindows = new System.ComponentModel.PropertyChangedEventArgs("VersionWindows");
        /// <summary>
        /// VMConfig keeps its two upper-case letters in the string; a listener comparing with any
        /// other casing does not match it.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs VMConfig = new System.ComponentModel.PropertyChangedEventArgs("VMConfig");
        /// <summary>
        /// A property name with no field here has no cached instance; nothing is created on demand,
        /// so a raiser for such a name builds its own args or a field with the same pattern is
        /// added here.
        /// </summary>
        internal static readonly System.ComponentModel.PropertyChangedEventArgs ZipCode = new System.ComponentModel.PropertyChangedEventArgs("ZipCode");
    }
}

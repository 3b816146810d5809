/*
 * Holds one attendee record for an event in the local store. It derives from
 * DbObjectModel<CLImportUser>, so instances are saved and queried through Lephone's DbEntry. The
 * nested _ and Column classes return column keys (CK) that callers combine into query conditions.
 * The custom fields Field0–Field9 get their labels from CLEventCustomFieldNames for the same
 * EventId, and CLImportFields holds a matching source column position for each of them.
 */
using System;
using Lephone.Data;
using Lephone.Data.Definition;

namespace _31AppsLib.Classes.Entity
{
    public class CLImportUser : DbObjectModel<CLImportUser>
    {
        /// <summary>
        /// Both nested classes build keys from string names. Renaming a property without changing
        /// its string here leaves a condition that names a column that no longer exists.
        /// </summary>
        public static class _
        {
            /// <summary>
            /// EventId is available in both _ and Column. Each read makes its key from the same
            /// name, "EventId".
            /// </summary>
            public static CK EventId { get { return CK.K["EventId"]; } }
            public static CK Mobile { get { return CK.K["Mobile"]; } }
        }

        /// <summary>
        /// Column gives keys for the fields used most in conditions and sorting. Other properties
        /// have no key here and need CK.K with their name.
        /// </summary>
        public static class Column
        {
            public static CK EventId { get { return CK.K["EventId"]; } }
            public static CK JoinId { get { return CK.K["JoinId"]; } }
            public static CK IsSignIn { get { return CK.K["IsSignIn"]; } }
            public static CK RealName { get { return CK.K["RealName"]; } }
            public static CK UserGroup { get { return CK.K["UserGroup"]; } }
            public static CK Company { get { return CK.K["Company"]; } }
        }

        /// <summary>
        /// JoinId and EventId are longs, matching the ids of the same name on CLScanLog and
        /// CLEvent.
        /// </summary>
        public long JoinId { get; set; }
        public long EventId { get; set; }
        public string RealName { get; set; }
        public int Sex { get; set; }
        public int Age { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Mobile { get; set; }
        public string QQ { get; set; }
        public string MSN { get; set; }
        public int Province { get; set; }
        public int City { get; set; }
        public string Company { get; set; }
        public string Address { get; set; }
        public string Zipcode { get; set; }
        public int Department { get; set; }
        public string DepartmentEx { get; set; }
        public int PosStatus { get; set; }
        public string PosStatusEx { get; set; }
        public int Industries { get; set; }
        public string IndustriesEx { get; set; }
        public string UserGroup { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// These ten free-form text slots line up one-to-one with Field0Name … Field9Name in
        /// CLEventCustomFieldNames and with Field0Pos … Field9Pos in CLImportFields.
        /// </summary>
        public string Field0 { get; set; }
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
        public string Field6 { get; set; }
        public string Field7 { get; set; }
        public string Field8 { get; set; }
        public string Field9 { get; set; }
        /// <summary>
        /// IsSignIn has a key in Column, so callers can filter attendees by whether they have
        /// signed in.
        /// </summary>
        public bool IsSignIn { get; set; }
        public bool IsPaid { get; set; }
        public decimal PayMoney { get; set; }
        public DateTime PayTime { get; set; }
        public DateTime AddTime { get; set; }
        public int BuyCount { get; set; }
        public int SendCodeTimes { get; set; }
        /// <summary>
        /// FromSite is stored as an enum value from HYEnum.JoinUserFromSite.
        /// </summary>
        public HYEnum.JoinUserFromSite FromSite { get; set; }
        public string SignInCode { get; set; }
        public string TrackingCode { get; set; }
    }
}

/*
 * SQLite table row for a budget amount, with its allowance and contribution types and an optional
 * start and end date.
 */
using System;
using SQLite;

namespace LanlaRa.Android.Model
{
    [Table("AllowancesAndContributions")]
    public class AllowancesAndContributions
    {
        /// <summary>
        /// sqlite-net assigns this key on insert.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int InternalAaCID { get; set; }
        [Column("BudgetAmount")]
        public decimal BudgetAmount { get; set; }
        [Column("AllowanceType")]
        public string AllowanceType { get; set; }
        [Column("ContributionType")]
        public string ContributionType { get; set; }

        /// <summary>
        /// Nullable, so a row may carry no dates.
        /// </summary>
        [Column("StartDate")]
        public DateTime? StartDate { get; set; }

        [Column("EndDate")]
        public DateTime? EndDate { get; set; }

    }
}

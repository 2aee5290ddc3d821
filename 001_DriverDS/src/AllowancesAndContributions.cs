/*
 * One budget line with an allowance type, a contribution type and optional start and end dates,
 * exposed through IAllowancesAndContributions.
 */
using System;

namespace DriverDS
{
    public class AllowancesAndContributions : IAllowancesAndContributions
    {
        public decimal BudgetAmount { get; set; }

        public string AllowanceType { get; set; }

        public string ContributionType { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }
    }
}

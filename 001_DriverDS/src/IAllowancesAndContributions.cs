/*
 * Contract for a budget line; AllowancesAndContributions implements it with plain auto-properties.
 */
using System;

namespace DriverDS
{
    public interface IAllowancesAndContributions
    {
        decimal BudgetAmount { get; set; }
        string AllowanceType { get; set; }
        string ContributionType { get; set; }
        DateTime? StartDate { get; set; }
        DateTime? EndDate { get; set; }
    }
}

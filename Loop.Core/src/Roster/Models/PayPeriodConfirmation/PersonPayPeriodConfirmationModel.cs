/*
 * Holds one pay period's confirmation data for a person: the period bounds, the confirmation id
 * and the contract name. Every property notifies through SetProperty.
 */
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.PayPeriodConfirmation
{
	public class PersonPayPeriodConfirmationModel : ObservableObject
	{
		private DateTime _periodStart;
		public DateTime PeriodStart
		{
			get => _periodStart;
			set => SetProperty(ref _periodStart, value);
		}

		private DateTime _periodEnd;
		public DateTime PeriodEnd
		{
			get => _periodEnd;
			set => SetProperty(ref _periodEnd, value);
		}

		/// <summary>
		/// Defaults to 0 until it is assigned.
		/// </summary>
		private int _payPeriodConfirmationId;
		public int PayPeriodConfirmationId
		{
			get => _payPeriodConfirmationId;
			set => SetProperty(ref _payPeriodConfirmationId, value);
		}

		/// <summary>
		/// PayPeriodStartEnd is not rebuilt from PeriodStart and PeriodEnd, so the caller must keep
		/// the text and the dates in step.
		/// </summary>
		private string _payPeriodStartEnd;
		public string PayPeriodStartEnd
		{
			get => _payPeriodStartEnd;
			set => SetProperty(ref _payPeriodStartEnd, value);
		}

		private string _contractName;
		public string ContractName
		{
			get => _contractName;
			set => SetProperty(ref _contractName, value);
		}
	}
}

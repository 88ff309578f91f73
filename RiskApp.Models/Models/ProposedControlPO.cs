/*
 * A bindable proposed control with a category, description, responsible person and due date. Each
 * setter stores its value and raises OnPropertyChanged with the property's name, even when the
 * value has not changed. Id raises no notification.
 */
using System;
using RiskApp.Models.Models.Hazards;

namespace RiskApp.Models.Models
{
    public class ProposedControlPO : BaseIteratorObject
    {
		private Hazard _category;
		private string _description;
		private string _responsible;
		/// <summary>
		/// The constructor leaves this unset, so DueDate starts at DateTime.MinValue until it is
		/// assigned.
		/// </summary>
		private DateTime _dueDate;
		public int Id { get; set; }
        public Hazard Category
		{
			get
			{
				return _category;
			}
			set
			{
				_category = value;
				OnPropertyChanged ("Category");
			}
		}
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
				OnPropertyChanged ("Description");
			}
		}
		public string Responsible
		{
			get
			{
				return _responsible;
			}
			set
			{
				_responsible = value;
				OnPropertyChanged ("Responsible");
			}
		}
		public DateTime DueDate
		{
			get
			{
				return _dueDate;
			}
			set
			{
				_dueDate = value;
				OnPropertyChanged ("DueDate");
			}
		}

        public ProposedControlPO()
        {
        }
    }
}

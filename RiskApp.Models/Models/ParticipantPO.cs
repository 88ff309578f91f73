/*
 * A bindable participant whose Name setter raises change notification; the constructor starts Name
 * as empty rather than null.
 */
using System;
namespace RiskApp.Models.Models
{
    public class ParticipantPO : BaseBindableObject
    {
		private string _name;
		public int Id { get; set; }
		public string Name
		{
			get {
				return _name;
			}
			set
			{
				_name = value;
				OnPropertyChanged ("Name");
			}
		}

        public ParticipantPO()
        {
			Name = String.Empty;
        }
    }
}

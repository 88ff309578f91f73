/*
 * A bindable task holding a description and an observable collection of hazards. Both setters
 * raise change notification. The constructor starts with an empty description and an empty
 * collection.
 */
using System;
using System.Collections.ObjectModel;
using RiskApp.Models.Extensions;

namespace RiskApp.Models.Models
{
    public class TaskPO : BaseIteratorObject
    {
		private string _description;
		private ObservableCollection<HazardPO> _hazards;
		public int Id { get; set; }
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
		public ObservableCollection<HazardPO> Hazards
		{
			get
			{
				return _hazards;
			}
			set
			{
				_hazards = value;
				OnPropertyChanged ("Hazards");
			}
		}

        public TaskPO()
        {
			Description = String.Empty;
			Hazards = new ObservableCollection<HazardPO> ();
			// Only the collection created here gets this call; a collection assigned later through
			// the Hazards setter is not passed to FixIteratorOnCollectionChanged.
			Hazards.FixIteratorOnCollectionChanged ();
        }
    }
}

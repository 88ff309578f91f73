/*
 * Describes one existing control for a hazard: a category from the hazard catalogue, a free-text
 * description and a list number inherited from BaseIteratorObject. Id raises no change
 * notification.
 */
using RiskApp.Models.Models.Hazards;

namespace RiskApp.Models.Models
{
    public class ControlPO : BaseIteratorObject
    {
        private Hazard _category;
        private string _description;

        public int Id { get; set; }

        public Hazard Category
        {
            get { return _category; }
            set
            {
                _category = value;
                OnPropertyChanged();
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged();
            }
        }
    }
}

/*
 * Adds a bindable Iterator number, which the ModelExtensions handlers set to the item's one-based
 * list position.
 */
namespace RiskApp.Models.Models
{
    public class BaseIteratorObject : BaseBindableObject
    {
        private int _iterator;

        public int Iterator
        {
            get { return _iterator; }
            set
            {
                _iterator = value;
                OnPropertyChanged();
            }
        }
    }
}

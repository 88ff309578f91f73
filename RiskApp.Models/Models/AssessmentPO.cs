/*
 * Holds one risk assessment for data binding: header fields such as name, date, location and work
 * description, the participant list, the work tasks and the lifecycle state. Each bindable
 * property raises PropertyChanged when set, while Id does not. The constructor leaves every string
 * empty and both collections non-null, and hooks the task list so task numbers follow list order.
 * Equality and hashing use the field values, including Id and State, but not Uid.
 */
using System;
using System.Collections.ObjectModel;
using RiskApp.Models.Enums;
using RiskApp.Models.Extensions;

namespace RiskApp.Models.Models
{
    public class AssessmentPO : BaseBindableObject
    {
        private string _name;
        private DateTime _date;
        private ObservableCollection<ParticipantPO> _participants;
        private string _division;
        private string _bu;
        private string _pg;
        private string _location;
        private string _workDescription;
        private ObservableCollection<TaskPO> _workTasks;
        private AssessmentState _state;

        /// <summary>
        /// Date starts as the local time of construction. State is not assigned here, so it keeps
        /// 0, the value the enum names Created, Draft, New and NotSent.
        /// </summary>
        public AssessmentPO()
        {
            Name = string.Empty;
            Date = DateTime.Now;
            Participants = new ObservableCollection<ParticipantPO>();
            Division = string.Empty;
            BU = string.Empty;
            PG = string.Empty;
            Location = string.Empty;
            WorkDescription = string.Empty;
            WorkTasks = new ObservableCollection<TaskPO>();
            // Renumbering is wired only to the collection just created. A list assigned to
            // WorkTasks later has to be hooked separately to keep Iterator in order.
            WorkTasks.FixIteratorOnCollectionChanged();
        }

        /// <summary>
        /// Plain auto-property: changing it raises no PropertyChanged, so bound views do not
        /// refresh when Id changes.
        /// </summary>
        public int Id { get; set; }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged();
            }
        }

        public DateTime Date
        {
            get { return _date; }
            set
            {
                _date = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<ParticipantPO> Participants
        {
            get { return _participants; }
            set
            {
                _participants = value;
                OnPropertyChanged();
            }
        }

        public string Division
        {
            get { return _division; }
            set
            {
                _division = value;
                OnPropertyChanged();
            }
        }

        public string BU
        {
            get { return _bu; }
            set
            {
                _bu = value;
                OnPropertyChanged();
            }
        }

        public string PG
        {
            get { return _pg; }
            set
            {
                _pg = value;
                OnPropertyChanged();
            }
        }

        public string Location
        {
            get { return _location; }
            set
            {
                _location = value;
                OnPropertyChanged();
            }
        }

        public string WorkDescription
        {
            get { return _workDescription; }
            set
            {
                _workDescription = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<TaskPO> WorkTasks
        {
            get { return _workTasks; }
            set
            {
                _workTasks = value;
                OnPropertyChanged();
            }
        }

        public AssessmentState State
        {
            get { return _state; }
            set
            {
                _state = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Both collections are compared with object.Equals, which for ObservableCollection means
        /// the same instance. Two assessments with equal but separate task lists are therefore
        /// unequal. Callers pass a non-null other; the public override checks that first.
        /// </summary>
        protected bool Equals(AssessmentPO other)
        {
            return string.Equals(_name, other._name) && _date.Equals(other._date) &&
                   Equals(_participants, other._participants) && string.Equals(_division, other._division) &&
                   string.Equals(_bu, other._bu) && string.Equals(_pg, other._pg) &&
                   string.Equals(_location, other._location) && string.Equals(_workDescription, other._workDescription) &&
                   Equals(_workTasks, other._workTasks) && _state == other._state && Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires an exact type match, so an instance of a subclass never equals a plain
            // AssessmentPO, even with the same fields.
            if (obj.GetType() != GetType()) return false;
            return Equals((AssessmentPO) obj);
        }

        /// <summary>
        /// Built from the same mutable fields as Equals, so the hash changes whenever a property is
        /// edited. An assessment must not be changed while it is a key in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the repeated multiplication by 397 wrap on overflow instead of
            // throwing. Null strings and null collections contribute 0.
            unchecked
            {
                var hashCode = _name != null ? _name.GetHashCode() : 0;
                hashCode = (hashCode*397) ^ _date.GetHashCode();
                hashCode = (hashCode*397) ^ (_participants != null ? _participants.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_division != null ? _division.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_bu != null ? _bu.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_pg != null ? _pg.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_location != null ? _location.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_workDescription != null ? _workDescription.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (_workTasks != null ? _workTasks.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (int) _state;
                hashCode = (hashCode*397) ^ Id;
                return hashCode;
            }
        }
    }
}

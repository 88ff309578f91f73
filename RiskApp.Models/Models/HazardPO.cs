/*
 * Models one identified hazard within an assessment: its catalogue category, description,
 * consequence, existing and proposed controls, and severity and likelihood ratings before and
 * after controls. Two read-only risk factors are computed from those ratings. Each rating setter
 * also announces a change of the matching factor, so bindings that show the product refresh.
 */
using System.Collections.ObjectModel;
using RiskApp.Models.Extensions;
using RiskApp.Models.Models.Hazards;
using RiskApp.Models.Models.RiskFactor;

namespace RiskApp.Models.Models
{
    public class HazardPO : BaseIteratorObject
    {
        private Hazard _category;
        private string _description;
        private string _consequence;
        private ObservableCollection<ControlPO> _controls;
        private ObservableCollection<ProposedControlPO> _proposedControls;
        private SeverityPO _severity;
        private LikelihoodPO _likelihood;
        private SeverityPO _postControlSeverity;
        private LikelihoodPO _postControlLikelihood;

        /// <summary>
        /// Both control lists are created non-null and hooked so each item's Iterator tracks its
        /// position. Lists assigned later through the setters are not hooked.
        /// </summary>
        public HazardPO()
        {
            Controls = new ObservableCollection<ControlPO>();
            ProposedControls = new ObservableCollection<ProposedControlPO>();
            Controls.FixIteratorOnCollectionChanged();
            ProposedControls.FixIteratorOnCollectionChanged();
        }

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

        public string Consequence
        {
            get { return _consequence; }
            set
            {
                _consequence = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<ControlPO> Controls
        {
            get { return _controls; }
            set
            {
                _controls = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<ProposedControlPO> ProposedControls
        {
            get { return _proposedControls; }
            set
            {
                _proposedControls = value;
                OnPropertyChanged();
            }
        }

        public SeverityPO Severity
        {
            get { return _severity; }
            set
            {
                _severity = value;
                OnPropertyChanged();
                // RiskFactor has no setter or backing field, so without this extra notification a
                // view bound to it would keep showing the old product.
                OnPropertyChanged(nameof(RiskFactor));
            }
        }

        public LikelihoodPO Likelihood
        {
            get { return _likelihood; }
            set
            {
                _likelihood = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(RiskFactor));
            }
        }

        public SeverityPO PostControlSeverity
        {
            get { return _postControlSeverity; }
            set
            {
                _postControlSeverity = value;
                OnPropertyChanged();
                // Only PostControlRiskFactor depends on the post-control ratings, so RiskFactor is
                // not raised here.
                OnPropertyChanged(nameof(PostControlRiskFactor));
            }
        }

        public LikelihoodPO PostControlLikelihood
        {
            get { return _postControlLikelihood; }
            set
            {
                _postControlLikelihood = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(PostControlRiskFactor));
            }
        }

        /// <summary>
        /// Lifted multiplication of the two Multiplier values: if either rating is null the result
        /// is null, not 0. For example, severity 3 and likelihood 4 give 12, but severity 3 with no
        /// likelihood gives null.
        /// </summary>
        public int? RiskFactor
        {
            get { return Severity?.Multiplier*Likelihood?.Multiplier; }
        }

        public int? PostControlRiskFactor
        {
            // Computed the same way from the post-control ratings, so it stays null until both are
            // chosen.
            get { return PostControlSeverity?.Multiplier*PostControlLikelihood?.Multiplier; }
        }
    }
}

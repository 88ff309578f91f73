using System;
using MvvmCross.Plugins.Messenger;
using RiskApp.Database.Cache;
using RiskApp.Models.Models;

namespace RiskApp.Core.ViewModels
{
    /// <summary>
    /// Sent hazard details view model.
    /// </summary>
    public class SentHazardDetailsViewModel : RiskApp.Core.Infrastructure.BaseViewModel
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SentHazardDetailsViewModel"/> class.
        /// </summary>
        /// <param name="memoryCache">Memory cache.</param>
        /// <param name="messenger">Messenger.</param>
        public SentHazardDetailsViewModel(IMemoryCache memoryCache, IMvxMessenger messenger) : base(messenger)
        {
            _memoryCache = memoryCache;
            // The messenger is also passed to the base class, and this view model subscribes to no
            // messages itself.
            _messenger = messenger;
        }
        #endregion

        #region Readonly fields
        /// <summary>
        /// Memory cache.
        /// </summary>
        private readonly IMemoryCache _memoryCache;

        /// <summary>
        /// Messenger.
        /// </summary>
        private readonly IMvxMessenger _messenger;
        #endregion

        #region Fields
        /// <summary>
        /// Hazard.
        /// </summary>
        private HazardPO _hazard;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the hazard.
        /// </summary>
        /// <value>The hazard.</value>
        public HazardPO Hazard
        {
            get { return _hazard; }
            set { SetProperty(ref _hazard, value); }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Starts the view model and loads the stored hazard.
        /// </summary>
        public async override void Start()
        {
            // Start is async void, so any exception from the cache read is not observed by the
            // caller. Until the read completes, Hazard stays null.
            Hazard = await _memoryCache.GetStored<HazardPO>().ConfigureAwait(false);
        }
        #endregion
    }
}

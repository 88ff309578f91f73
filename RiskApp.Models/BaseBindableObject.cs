/*
 * Gives bindable models a Uid that is made lazily: reading it while it is Guid.Empty generates and
 * keeps a new Guid, so assigning Guid.Empty resets it.
 */
using System;
using Xamarin.Forms;

namespace RiskApp.Models
{
    public class BaseBindableObject : BindableObject
    {
        private Guid _uid;

        public Guid Uid
        {
            get
            {
                if (_uid == Guid.Empty)
                {
                    _uid = Guid.NewGuid();
                }

                return _uid;
            }

            set { _uid = value; }
        }
    }
}

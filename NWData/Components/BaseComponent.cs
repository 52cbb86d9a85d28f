using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Units;

namespace RALRENOR.NavalWar.NWData.Components
{
    /// <summary>
    /// A part of a unit (sensor, weapon, hangar) that can be put out of action for a while.
    /// </summary>
    public class BaseComponent
    {
        public BaseComponent()
        {
            Id = GameManager.Instance.GetNewId();
            IsOperational = true;
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public BaseUnit OwnerUnit { get; set; }

        public bool IsOperational { get; set; }

        /// <summary>Seconds until the component can be used again (after damage, reloading, deploying).</summary>
        public double ReadyInSec { get; set; }

        public virtual bool IsReady
        {
            get { return IsOperational && ReadyInSec <= 0; }
        }

        public virtual void Tick(double deltaGameTimeSec)
        {
            if (ReadyInSec > 0)
            {
                ReadyInSec -= deltaGameTimeSec;
                if (ReadyInSec <= 0)
                {
                    ReadyInSec = 0;
                    if (OwnerUnit != null)
                    {
                        OwnerUnit.SetDirty(DirtyStatus.AttributesChanged);
                    }
                }
            }
        }

        public override string ToString()
        {
            return string.Format("{0} [{1}]", Name, Id);
        }
    }
}

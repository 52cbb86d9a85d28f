/*
 * Client-side weapon wrapping a WeaponInfo. Assigning Info looks up the weapon class and owning
 * unit through global managers and raises OnUpdated. Most properties read straight from the info
 * or the class, and the targeting checks map a domain to the class's target flags.
 */
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;

public class Weapon
{
    public delegate void EventHander(Weapon wp);
    public event EventHander OnUpdated;

    private WeaponInfo      _Info;
    

    public Weapon(WeaponInfo info, Unit owner)
    {
        // Info is set first, so the owner found by the setter's lookup is then replaced by the
        // owner passed in.
        Info = info;
        Owner = owner;
    }

    public WeaponInfo Info
    {
        get { return _Info; }
        // Acts only when the reference changes. Class and Owner are set before OnUpdated fires, so
        // handlers see the new class; during construction no handler is attached yet.
        set
        {
            if (_Info != value)
            {
                _Info = value;

                Class = UnitySingleton<GameManager>.Instance.GetWeaponClass(_Info.WeaponClassId);
                Owner = UnitManager.Instance.GetPlayerUnit(_Info.OwnerUnitId);

                if (OnUpdated != null)
                {
                    OnUpdated(this);
                }
            }
        }
    }

    public string Id
    {
        get { return _Info.Id; }
    }

    public string Name
    {
        get { return Class.WeaponClassName; }
    }

    public string ShortName
    {
        get { return Class.WeaponClassShortName; }
    }

    public WeaponClass Class
    {
        get;
        private set;
    }

    public Unit Owner
    {
        get;
        private set;
    }

    public int AmmunitionRemaining
    {
        get { return _Info.AmmunitionRemaining; }
    }

    public float ReadyInSec
    {
        get { return (float)_Info.ReadyInSec; }
    }

    public float MaxWeaponRangeM
    {
        get { return (float)Class.MaxWeaponRangeM; }
    }

    public bool CanTargetDetectedUnit(DetectedUnit unit)
    {
        return CanTargetDomain(unit.Info.DomainType);
    }

    /// <summary>
    /// Returns false when there is no class or it is marked IsNotWeapon. Unknown and unlisted
    /// domains also give false; for example, Subsurface maps to CanTargetSubmarine.
    /// </summary>
    public bool CanTargetDomain(RALRENOR.NavalWar.NWComms.GameConstants.DomainType domainType)
    {
        if (Class == null || Class.IsNotWeapon)
        {
            return false;
        }
        switch (domainType)
        { 
            case GameConstants.DomainType.Surface :
                return Class.CanTargetSurface;

            case GameConstants.DomainType.Air:
                return Class.CanTargetAir;

            case GameConstants.DomainType.Subsurface:
                return Class.CanTargetSubmarine;

            case GameConstants.DomainType.Land:
                return Class.CanTargetLand;

            case GameConstants.DomainType.Unknown:
            default:
                return false;
        }
    }
}

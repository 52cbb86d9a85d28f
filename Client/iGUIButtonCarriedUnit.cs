/*
 * A button standing for an aircraft on a carrier or base: besides the unit button's icon and
 * role, its text says whether the aircraft is ready and, if not, how long until it is.
 */
using iGUI;

public class iGUIButtonCarriedUnit : iGUIButtonUnit
{
    public void setData(CarriedUnit carriedUnit)
    {
        base.setData(carriedUnit);
        setData("{0}", () => carriedUnit.IsReady ? carriedUnit.Name : carriedUnit.Name + " " + carriedUnit.TimeUntilReady.ToShortString());
    }
}

/*
 * Base for list rows: StarScrollListUI fills cells through SetData and calls OnSelected.
 */
using pellaNo.UI;

public abstract class StarScrollListUIEntry : gtUIObject
{
    public abstract void SetData(object data);

	public virtual void OnEntryDeativated(){}
    public virtual void OnSelected(bool selected) { }
}

/// <summary>
/// Fires the trigger's action for one kind of NGUI event, chosen by trigger: hover in or out, press
/// or release, click, or double click. Each handler does nothing while the component is disabled or
/// when the event does not match.
/// </summary>
public class SAS_Trigger_NGUI_Interaction : Abstract_SAS_Trigger
{
    public enum Trigger
    {
        OnClick,
        OnMouseOver,
        OnMouseOut,
        OnPress,
        OnRelease,
        OnDoubleClick
    }
    public Trigger trigger;

    private void OnHover(bool isOver)
    {
        if (enabled)
        {
            if ((isOver && trigger == Trigger.OnMouseOver) ||
               ((!isOver) && (trigger == Trigger.OnMouseOut)))
            {
                TriggerAction();
            }
        }
    }

    private void OnPress(bool isPressed)
    {
        if (enabled)
        {
            if ((isPressed && (trigger == Trigger.OnPress)) ||
               ((!isPressed) && (trigger == Trigger.OnRelease)))
            {
                TriggerAction();
            }
        }
    }

    private void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick)
        {
            TriggerAction();
        }
    }

    private void OnDoubleClick()
    {
        if (enabled && trigger == Trigger.OnDoubleClick)
        {
            TriggerAction();
        }
    }
}

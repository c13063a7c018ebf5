/*
 * Sets the colour of this object's Light once at start from LightSelect. Mars and DarkSpace also
 * turn the light to the same angles, and DarkSpace halves the light's existing shadow strength.
 */
using UnityEngine;
/// <summary>
/// Меняет параметры направленного света на сцене в соответствии с выбранным LightType.
/// </summary>
public class Lighting : MonoBehaviour
{
    public enum LightType
    {
        Standart,
        Mars,
        DarkSpace
    }
    public LightType LightSelect;
    private Light _l;
    void Start()
    {
        _l = GetComponent<Light>();
        // Standart keeps whatever rotation the light already has.
        if (LightSelect == LightType.Standart)
        {
            _l.color = new Color(1, 1, 1, 1);

        }
        else if (LightSelect == LightType.Mars)
        {
            _l.color = new Color(1, 0.8f, 0.7f, 1);
            _l.transform.eulerAngles = new Vector3(50, 310, 0);

        }
        else if (LightSelect == LightType.DarkSpace)
        {
            _l.color = new Color(0.5f, .5f, 0.7f, 1f);
            _l.transform.eulerAngles = new Vector3(50f, 310, 0);
            _l.shadowStrength = _l.shadowStrength / 2f;
        }
    }
}

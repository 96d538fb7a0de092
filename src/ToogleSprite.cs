/*
 * A sprite toggle on a UI2DSprite that shows SelectedSprite at full alpha when selected and
 * NonSelectedSprite at 0.7 otherwise. Clicking an unselected instance selects it and unselects
 * Other, so a pair acts like radio buttons. _renderer is only cached in Start.
 */
using UnityEngine;

public class ToogleSprite : MonoBehaviour {
    
    public Sprite SelectedSprite;
    public Sprite NonSelectedSprite;

    public ToogleSprite Other;

    public bool IsSelected = false;

    UI2DSprite _renderer;
    void Start ()
    {
        _renderer = GetComponent<UI2DSprite>();
        if (IsSelected)
        {
            Select();
        }
        else
        {
            UnSelect();
        }
    }

    public void Select()
    {
        IsSelected = true;
        _renderer.sprite2D = SelectedSprite;
        _renderer.alpha = 1;
    }

    public void UnSelect()
    {
        IsSelected = false;
        _renderer.sprite2D = NonSelectedSprite;
        _renderer.alpha = 0.7f;
    }

    void OnClick()
    {
        if (IsSelected==false)
        {
            Select();
            Other.UnSelect();
        }
    }
}

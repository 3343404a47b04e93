/*
 * Turns a UI component into a pressable button. Start records the base scale and sizes whichever
 * 2D collider is present to the component's width and height. Unity's mouse callbacks then shrink
 * the button while it is held, reset it on release, and invoke the onDown and onClick delegates.
 * The enable and visible properties switch the collider together with the alpha, so disabled or
 * hidden buttons also stop taking clicks.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MButton : MUIComponent
{
    public delegate void Func(MButton target);
    public Func onClick;
    public Func onDown;

    public Vector2 baseScale;
    /// <summary>
    /// Multiplier applied to the base scale while pressed, so a base scale of 1 becomes 0.98 when
    /// held.
    /// </summary>
    float downscaleFactor = 0.98f;

    BoxCollider2D bc;
    CircleCollider2D cc;

    public bool upgradeVirusButton = false;
    public Color tempColor;

    public bool bonusPopup = false;

    public virtual void Start()
    {
        // Captured once here; every press and release rescales from this value, so later edits to
        // scaleX and scaleY are overwritten on the next press.
        baseScale = new Vector2(this.scaleX, this.scaleY);

        bc = this.GetComponent<BoxCollider2D>();
        if (bc != null)
        {
            bc.size = new Vector2(width, height);
        }
        else
        {
            // The circle collider is looked up only when no box collider exists, so a button with
            // both uses only the box.
            cc = this.GetComponent<CircleCollider2D>();
            if (cc != null)
            {
                cc.radius = width * 0.5f;
            }
        }

    }
    void OnMouseDown() 
    {
        MouseDown();
    }
    protected virtual void MouseDown()
    {
        if (onDown != null) onDown(this);
        if (bonusPopup)
        {
            // The first press adds the click handler that grants 100 DNA and hides this object.
            bonusPopup = false;
            GetComponent<BoxCollider2D>().enabled = true;
            GetComponent<MButton>().onClick += delegate(MButton a)
            {
                print(Game.Dna + " My DNA");
                Game.Dna += 100;
                print(Game.Dna + " New DNA");
                gameObject.SetActive(false);
            };
        }
        if (upgradeVirusButton)
        {
        }
        this.scaleX = baseScale.x * downscaleFactor;
        this.scaleY = baseScale.y * downscaleFactor;
        if (bc != null)
        {
            // Grows the box by 1/0.98, about 1.0204, so a width of 100 becomes about 102.04 while
            // held; MouseUp restores it from width and height rather than dividing back.
            bc.size = new Vector2(bc.size.x * (1f / downscaleFactor), bc.size.y * (1f / downscaleFactor));
        }
        else if (cc != null)
        {
            cc.radius = cc.radius * (1f / downscaleFactor);
        }
    }
    void OnMouseUp()
    {
        MouseUp();
    }
    protected virtual void MouseUp()
    {
        this.scaleX = baseScale.x * 1f;
        this.scaleY = baseScale.y * 1f;
        if (bc != null)
        {
            bc.size = new Vector2(width, height);
        }
        else if (cc != null)
        {
            cc.radius = width * 0.5f;
        }
    }
    void OnMouseUpAsButton()
    {
        // Unity also calls OnMouseUp for this release, so the reset can run twice; it assigns
        // absolute values, so repeating it changes nothing.
        MouseUp();
        if (onClick != null) onClick(this);
    }

    public bool enable
    {
        get { return this.GetComponent<Collider2D>().enabled; }
        set
        {
            // A disabled button stays drawn at half alpha but receives no clicks.
            this.alpha = value ? 1f : 0.5f;
            GetComponent<Collider2D>().enabled = value;
        }
    }

    bool _visible;
    public bool visible
    {
        get { return this._visible; }
        set
        {
            this._visible = value;
            // Unlike enable, hiding drops alpha fully to 0 and also disables the collider.
            this.alpha = value ? 1 : 0;
            collider2D.enabled = value;
        }
    }

}

/*
 * Flags set in the Inspector describe how a list item may be used. NorvaniaItem calls Bind from
 * its constructor, and Bind stores the item and, when dragdrop is set, adds a NorvaniaItemDragDrop
 * with the chosen restriction. The getters expose the flags, the bound item and that drag
 * component, which stays null when dragdrop is off.
 */
using UnityEngine;

public class NorvaniaItemListener : MonoBehaviour
{
    public bool click;
    public bool press;
    public bool dragdrop;
    public UIDragDropItem.Restriction restriction;
    private NorvaniaItem norvaniaItem;
    private NorvaniaItemDragDrop norvaniaDragDrop;

    public void Bind(NorvaniaItem item)
    {
        this.norvaniaItem = item;
        if (this.click)
        {

        }
        if (this.press)
        {

        }
        if (this.dragdrop)
        {
            norvaniaDragDrop = this.gameObject.AddComponent<NorvaniaItemDragDrop>();
            norvaniaDragDrop.restriction = restriction;
        }
    }

    public bool IsClick()
    {
        return click;
    }
    public bool IsPress()
    {
        return press;
    }
    public bool IsDragDrop()
    {
        return dragdrop;
    }

    public NorvaniaItemDragDrop getNorvaniaItemDragDrop()
    {
        return norvaniaDragDrop;
    }
    public NorvaniaItem getNorvaniaItem()
    {
        return norvaniaItem;
    }
}

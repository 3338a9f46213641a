/*
 * Toggles the Panel_RoleBox child each time this object is clicked, and refreshes the TestRoleBox
 * rows from the enemy list whenever the box opens.
 */
using UnityEngine;

public class TestShowRole : MonoBehaviour
{
    private TestRoleBox mRoleBox;
    
    private GameObject goRoleBox;

    private bool show;
    void Start () {

        Transform trans = transform.FindChild("Panel_RoleBox");
        mRoleBox = trans.GetComponent<TestRoleBox>();
        mRoleBox.initTestRoleBox();

        goRoleBox = trans.gameObject;
        // Since show starts false, the showBox call below hides the box and flips show to true, so
        // the first click opens it.
        show = false;

        showBox();

        UIEventListener.Get(gameObject).onClick = MyClick;
	}

    public void showBox()
    {
        if (show)
        {
            goRoleBox.SetActive(true);
            mRoleBox.readTable();
        }
        else
        {
            goRoleBox.SetActive(false);
        }

        show = !show;
    }

    private void MyClick(GameObject go)
    {
        showBox();
    }
}

/*
 * Shows one collected cat: Show reads the ids from its context to set the cat's name, a shelf
 * picture and the cat's head sprite. A left click closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionShowDialogContext : DialogContext
{
    public int gridId;
    public int catId;
}


public class CollectionShowDialog : BaseDialog
{
    [SerializeField]
    private Text CollectInfo;
    [SerializeField]
    private Image CollectPictureShowIamgePanel;
    [SerializeField]
    private Image CollectPictureShowIamge;

    private CollectionShowDialogContext _context;

    protected override void Awake()
    {
        base.Awake();
        ScreenHelper.HighlyAdapted(this);
    }


    public override void Show(DialogContext context)
    {
        base.Show(context);
        // A direct cast, so any other DialogContext type throws InvalidCastException.
        _context = (CollectionShowDialogContext) context;
        CollectInfo.text = Singleton<CatIdleModel>.Instance.GetCatName(_context.catId);
        CollectPictureShowIamgePanel.sprite =
            Resources.Load<Sprite>("Sprites/CollectionCat/Collect_Shelf_" + _context.gridId);
        CollectPictureShowIamge.sprite = Resources.Load<Sprite>("Sprites/CatHome/CatHead/" +
                                                                Singleton<CatIdleModel>.Instance.CatSpriteName(
                                                                    _context.catId));
    }

    protected override void Update()
    {
        base.Update();
        // This is polled every frame, so a click anywhere, even on the dialog itself, hides it.
        if (Input.GetMouseButtonDown(0))
        {
            Hide();
        }
    }
}

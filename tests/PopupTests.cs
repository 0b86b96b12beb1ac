/*
 * Checks how popups stack and how their opening tween plays. Three popups opened with Overlap get
 * consecutive panel depths and render queues, with each cell panel one step above its own popup,
 * and the depth freed by closing a popup is used again. The tween test edits the prefab's
 * TweenScale before creating the popup, then steps frames through EngineHost and reads the scale
 * of the copy.
 */
using DefineEnum;
using HDPopup;
using UnityEngine;
using Xunit;

public class PopupTests : GameTest
{
    [Fact]
    public void A_popup_opened_over_others_lands_above_them_with_its_cell_panel_one_above_itself()
    {
        Prefabs.EquipmentMaterialPopup();
        Prefabs.FairyChangePopup();
        Prefabs.Popup<TextPopup>();

        EquipmentMaterialPopup material = Create<EquipmentMaterialPopup>(PopupType.EquipmentMaterialPopup);
        FairyChangePopup fairy = Create<FairyChangePopup>(PopupType.FairyChangePopup);
        TextPopup text = PopupManager.instance.CreateTextPopup("over", PopupAddType.Overlap).GetComponent<TextPopup>();

        // The popup panels and cell panels take consecutive depths starting at 10. Render queues
        // rise by 20 per step, so queue = 3000 + 20 × (depth − 10); for example, depth 13 gives
        // 3060.
        Assert.Equal(new[] { 10, 11, 12, 13, 14 }, new[] { material.GetComponent<UIPanel>().depth, material.CellPanel.depth,
            fairy.GetComponent<UIPanel>().depth, fairy.CellPanel.depth, text.GetComponent<UIPanel>().depth });
        Assert.Equal(new[] { 3000, 3020, 3040, 3060, 3080 }, new[] { material.GetComponent<UIPanel>().startingRenderQueue,
            material.CellPanel.startingRenderQueue, fairy.GetComponent<UIPanel>().startingRenderQueue,
            fairy.CellPanel.startingRenderQueue, text.GetComponent<UIPanel>().startingRenderQueue });

        fairy.ClosePopup();
        text.ClosePopup();
        // Once the top two popups are closed, a new fairy popup gets depth 12 again, the slot just
        // above the material popup's cell panel at 11.
        Assert.Equal(12, Create<FairyChangePopup>(PopupType.FairyChangePopup).GetComponent<UIPanel>().depth);
    }

    [Fact]
    public void A_Scale2_popup_grows_from_its_tweens_from_to_its_to_over_the_tweens_duration()
    {
        TweenScale prefabTween = Prefabs.Popup<ExamplePopup>().GetComponentsInChildren<TweenScale>(true)[0];
        // The prefab is edited before Create, so the created copy inherits the start scale of 0.2
        // and the 0.5 duration.
        prefabTween.from = new Vector3(0.2f, 0.2f, 1f);
        prefabTween.duration = 0.5f;

        TweenScale tween = Create<ExamplePopup>(PopupType.ExamplePopup).m_TweenScale;
        EngineHost.RunFrames(16);
        // After 16 frames the scale is 0.6, halfway from 0.2 to 1, and the tween is still running.
        Assert.Equal(0.6f, tween.transform.localScale.x, 3);
        Assert.True(tween.enabled);

        EngineHost.RunFrames(15);
        // The vectors are compared as strings because Vector3.ToString rounds each component,
        // which absorbs tiny float differences. The 15 extra frames finish the tween, and it then
        // disables itself.
        Assert.Equal(Vector3.one.ToString(), tween.transform.localScale.ToString());
        Assert.False(tween.enabled);
    }
}

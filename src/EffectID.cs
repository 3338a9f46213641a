/*
 * General battle effects shown by id through EffectManager.ShowGeneralEffect; each is a key of
 * EffectManager.GeneralEffectConfigs.
 */
public enum EffectID
{
    Dodge = EffectManager.EFFECT_DODGE,                 // 闪避
    actionBeLifted = EffectManager.EFFECT_FUKONG_FALL,  // 浮空落地转身
}

/*
 * The battle's shader names and a by-name cache of the shaders they resolve to (units fade out with FADE_SHADER when
 * they die and get DEFAULT back).
 */
using System.Collections.Generic;
using UnityEngine;

public class ShaderManager
{
    public const string DEFAULT = "Custom/UnitDefault";
    public const string FADE_SHADER = "Custom/UnitFade_Transparent";

    private static Dictionary<string, Shader> m_Shaders = new Dictionary<string, Shader>();

    public static Shader GetShaderByName(string name)
    {
        Shader shader;
        if (!m_Shaders.TryGetValue(name, out shader) || shader == null)
        {
            shader = Shader.Find(name);
            m_Shaders[name] = shader;
        }
        return shader;
    }
}

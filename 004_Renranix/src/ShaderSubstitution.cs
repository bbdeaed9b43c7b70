/*
 * Chooses and caches a replacement shader for a material. It first looks up the material's current
 * shader name. For names marked with type 1 it then consults the material's _Mode float, and
 * anything unmatched falls back to the default substitution shader. Results are kept per Material
 * in a static dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Renranix
{
    class ShaderSubstitution
    {
        /// <summary>
        /// Type -1 means no mode lookup, and a null shaderName means the entry names no shader of
        /// its own.
        /// </summary>
        class ShaderDescription
        {
            public int type { get; private set; }
            public string shaderName { get; private set; }

            public ShaderDescription(int type)
            {
                this.type = type;
                shaderName = null;
            }

            public ShaderDescription(string shaderName)
            {
                this.type = -1;
                this.shaderName = shaderName;
            }

            public ShaderDescription(int type, string shaderName)
            {
                this.type = type;
                this.shaderName = shaderName;
            }
        }

        const string prefix = "Renranix/SmartTabSubstitution/CybezoST-";


        static string defaultSubstitutionShaderName = prefix + "Standart";

        //originShaderName => substShaderData ( (int)?  (string)?)
        static Dictionary<string, ShaderDescription> shadersSubstitutionsByName = new Dictionary<string, ShaderDescription>
        {
            { "Standard", new ShaderDescription(1 )},
            {"Standard (Specular setup)", new ShaderDescription(1, prefix+ "StandartSpecular")}, 
            {"Legacy Shaders/Diffuse", new ShaderDescription(defaultSubstitutionShaderName)} 

        };
        //originShaderType => substShaderData
        static Dictionary<int, ShaderDescription> shadersSubstitutionsByMode = new Dictionary<int, ShaderDescription>
        {
            { 0, new ShaderDescription(defaultSubstitutionShaderName) },
            { 1, new ShaderDescription(prefix + "CutOut") },
            { 2, new ShaderDescription(prefix + "Transparent") },
            { 3, new ShaderDescription(prefix + "Transparent") }
        };

        /// <summary>
        /// Keyed by Material instance, so two materials sharing one shader are resolved and stored
        /// separately. A null returned by Shader.Find is cached as well.
        /// </summary>
        static Dictionary<Material, Shader> shadersDict;
        static ShaderSubstitution()
        {
            shadersDict = new Dictionary<Material, Shader>(10);
        }

        public static Shader GetReplacementShader(Material mat)
        {
            if (shadersDict.ContainsKey(mat))
            {
                return shadersDict[mat];
            }
            else
            {
                string shaderName = GetReplacementShaderName(mat);
                Shader newShader = Shader.Find(shaderName);
                shadersDict[mat] = newShader;
                UnityEngine.Debug.Log("____________________________________________________ " + mat.name + "  :  " + newShader);
                return newShader;
            }
        }

        /// <summary>
        /// Traced cases: "Standard" with _Mode 1 gives the CutOut shader, and with _Mode 0 or no
        /// _Mode it gives the default. "Standard (Specular setup)" with _Mode 2 gives Transparent,
        /// with _Mode 0 it gives the default because a mode match wins, and with no mapped _Mode it
        /// gives its own StandartSpecular name. "Legacy Shaders/Diffuse" and any unlisted name give
        /// the default.
        /// </summary>
        static string GetReplacementShaderName(Material mat)
        {
            
            string substShaderName = defaultSubstitutionShaderName;
            Shader srcShader = mat.shader;
            string srcShaderName = srcShader.name;

            UnityEngine.Debug.Log("srcShader:" + srcShader.name);

            UnityEngine.Debug.Log("    mode:" + mat.GetFloat("_Mode") 
                     +"           " + mat.shaderKeywords.Length +  "   "+ (mat.shaderKeywords.Length > 0 ? mat.shaderKeywords[0] : ""));
            
            bool special = false;

            ShaderDescription nameSubstitution;
            if (shadersSubstitutionsByName.TryGetValue(srcShaderName, out nameSubstitution))
            {
                if (nameSubstitution.type == 1)
                {
                    string property = "_Mode";
                    if (mat.HasProperty(property))
                    {
                        // The float is truncated to an int key, so 1.9 looks up mode 1, and values
                        // outside 0 to 3 find no entry.
                        float shaderMode = mat.GetFloat(property);
                        ShaderDescription modeSubstitution;
                        if (shadersSubstitutionsByMode.TryGetValue((int)shaderMode, out modeSubstitution))
                        {
                            if (modeSubstitution.shaderName != null)
                            {
                                substShaderName = modeSubstitution.shaderName;
                                // Marks that the mode decided the shader, so the name entry's own
                                // shader below does not override it.
                                special = true;
                            }
                        }
                    }
                }

                if (nameSubstitution.shaderName != null && !special)
                {
                    substShaderName = nameSubstitution.shaderName;
                }
            }

            
            return substShaderName;
            
        }
    }
}

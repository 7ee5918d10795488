using UnityEngine;

/// <summary>
/// Also runs in edit mode, so the filter shows in the Scene and Game views.
/// </summary>
[ExecuteInEditMode]
public class CameraPostEffect : MonoBehaviour
{
    public Material m_CameraPostEffectMaterial;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    
    private void OnRenderImage(RenderTexture src, RenderTexture dst)
    {
        Graphics.Blit(src, dst, m_CameraPostEffectMaterial);
    }

    // called from game manager
    public void Desolate(float percent)
    {
        // Sets the material's _Saturation value; this edits the shared material asset itself.
        m_CameraPostEffectMaterial.SetFloat("_Saturation", percent);
    }
}

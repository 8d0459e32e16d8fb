/*
 * Builds an NGUI atlas at run time: named textures are loaded from Resources and packed into one
 * texture, and each packed rectangle becomes a sprite entry measured in pixels. All state is
 * static and set up lazily by init. Each createAtlas call therefore reuses the same lists and
 * replaces the previous atlas object, texture and material.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class NGUICreateAtlas : MonoBehaviour {
    static Shader uiShadre = null;
    static List<Texture2D> texture2Ds;
    static List<UISpriteData> uiSpriteDatas;
    static Material uiMaterial;
    static Texture2D uiTextureAtals;
    static bool isInit;
    static UIAtlas uiAtlas;

    static void init() {
        isInit = true;
        uiShadre = Resources.Load("Shaders/Unlit - Transparent Colored", typeof(Shader)) as Shader;
        texture2Ds = new List<Texture2D>();
        uiSpriteDatas = new List<UISpriteData>();
    }
    //创建图集 规定图集的大小
    public static UIAtlas createAtlas(string[] textureNames,string texturePath,int atalsWidth,int atalsHeight) {
        // Statics persist across calls, so each call replaces the previous atlas and destroys its
        // object, texture and material.
        if (!isInit) init();

        texture2Ds.Clear();
        uiSpriteDatas.Clear();
        if (uiAtlas != null) {
            Destroy(uiAtlas.gameObject);
            Destroy(uiTextureAtals);
            Destroy(uiMaterial);
        }
        //通过资源名称获取图片资源
        foreach (var name in textureNames) {
            texture2Ds.Add((Texture2D)Resources.Load(texturePath+name));
            //创建SpriteData 保存图片的坐标大小
            UISpriteData uiSpriteData = new UISpriteData();
            uiSpriteData.name = name;

            uiSpriteDatas.Add(uiSpriteData);
        }
        //创建2D Texture
        uiTextureAtals = new Texture2D(atalsWidth,atalsHeight);
        //PackTextures	把精灵打包成Unity的一个组件 返回的Rect保存的是图片的左上角大小和右下角大小  而NGUI  需要的图片左上角大小
        Rect[] rects =  uiTextureAtals.PackTextures(texture2Ds.ToArray(),8, atalsWidth);
        // Rects come back in 0 to 1 units and are converted to pixels; for example, x 0.25 on a
        // 512-wide texture becomes 128. Index i pairs each rect with its sprite because both
        // follow the order of textureNames.
        for(int i=0 ;i<rects.Length ;++i) {
            //调用NGUI 库的函数把Rect转换为NGUI库需要的Rect
            rects[i] = NGUIMath.ConvertToPixels(rects[i], uiTextureAtals.width, uiTextureAtals.height, true);

            uiSpriteDatas[i].x = Mathf.RoundToInt(rects[i].x);
            uiSpriteDatas[i].y = Mathf.RoundToInt(rects[i].y);
            uiSpriteDatas[i].width = Mathf.RoundToInt(rects[i].width);
            uiSpriteDatas[i].height = Mathf.RoundToInt(rects[i].height);

        }
        //创建材料与贴图 
        uiMaterial = new Material(uiShadre);
        uiMaterial.mainTexture = uiTextureAtals;
        //创建UIAtlas
        GameObject atlas = new GameObject("uiAtlas");
        uiAtlas = atlas.AddComponent<UIAtlas>();
        // The atlas holds the static list itself, which the next call clears and refills.
        uiAtlas.spriteList = uiSpriteDatas;
        uiAtlas.spriteMaterial = uiMaterial;

        return uiAtlas;

    }
}

/*
 * Runs fog updates through a per-frame state machine. A thread-pool worker (calcView) marks the
 * viewers' cells through calcUnit, then runs UpdateFogInThread and blurFog under lockObj, and sets
 * updateTexture. Update then uploads the texture, restarts _Blend at 0 and ramps it back to 1.
 * After updateFreq seconds it asks for another pass. A pass is queued only once addToViewList or
 * forceUpdate has set needUpdate. renderNow does the whole pass at once on the calling thread.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Threading;

public class Map : MonoBehaviour
{
    public enum viewType
    {
        simple,
        advance,
    }

    public viewType viewtype = viewType.simple;
    public Transform FogPlane;
    Renderer fogPlaneRender;
    public static Map inst;
    WaitCallback cb;
    public SimpleCalcFog calcUnit;
    public object lockObj = new object();
    private void Awake()
    {
        // Other components reach this object through Map.inst. OnDestroy clears it only while it
        // still points here.
        inst = this;
    }

    private void OnDestroy()
    {
        if(inst == this)
            inst = null;
    }

    List<viewerObj> viewList = new List<viewerObj>();

    MapState state = MapState.none;
    bool needUpdate = false;

    [HideInInspector]
    public float blendTime = 1;
    public float blendSpeed = 1;
    public float updateFreq = 1;
    float updateInterval = 0;
    // Use this for initialization
    void Start()
    {
        // The same callback is used for pooled passes and for the direct call in renderNow.
        cb = new WaitCallback(calcView);
        if (viewtype == viewType.simple)
            calcUnit = new SimpleCalcFog();
        else if (viewtype == viewType.advance)
            calcUnit = new AdvanceCalcFog();

        // A scale of xSize/10 makes a 10-unit-wide mesh span the grid.
        FogPlane.localScale = new Vector3(FogOfWarGrid.inst.xSize / 10f, 0, FogOfWarGrid.inst.zSize / 10f);
        fogPlaneRender = FogPlane.GetComponent<Renderer>();
        fogPlaneRender.sharedMaterial.SetTexture("_MainTex", FogOfWarGrid.inst.fogTextrue.texture);
        // Starting in updateView lets the first pass be queued as soon as needUpdate is set.
        state = MapState.updateView;
    }
    void calcView(object state1)
    {
        if (state1 == null)
            return;

        List<viewerObj> view = (List<viewerObj>)state1;

        // This lock is shared with UpdateTexture and ObstractGrid, so uploads and obstacle edits
        // cannot interleave with a pass.
        lock (lockObj)
        {
            for (int i = 0; i < view.Count; i++)
            {
                if (view[i] != null)
                    calcUnit.calcFogWar(view[i].pos, view[i].radius);
            }
            FogOfWarGrid.inst.fogTextrue.UpdateFogInThread();
            FogOfWarGrid.inst.fogTextrue.blurFog();
            // The worker thread sets this state, and Update on the main thread acts on it.
            state = MapState.updateTexture;
        }
    }

    
    public void addToViewList(viewerObj obj)
    {
        // A duplicate viewer is not added again, but it still requests an update.
        if (!viewList.Contains(obj))
        {
            viewList.Add(obj);
        }
        needUpdate = true;
    }

    public void removeFromVieList(FogCharacter fog)
    {
        for (int i = 0; i < viewList.Count; i++)
        {
            // Viewers are matched by transform. Only the first match is removed, and no update is
            // requested.
            if (viewList[i].tr == fog.transform)
            {
                viewList.RemoveAt(i);
                return;
            }
        }
    }

    public void forceUpdate()
    {
        needUpdate = true;
    }

    void calcViewInThread()
    {
        if (needUpdate)
        {
            // The worker gets its own copy of the list. The map waits in none from before the
            // pass is queued until the worker sets updateTexture.
            state = MapState.none;
            ThreadPool.QueueUserWorkItem(cb, new List<viewerObj>(viewList));
            needUpdate = false;
        }
    }


    public void renderNow()
    {
        // Runs the pass on the calling thread with the live list, uploads the result and shows it
        // fully blended.
        cb.Invoke(viewList);
        UpdateTexture();
        blendTime = 1;
        fogPlaneRender.sharedMaterial.SetFloat("_Blend", blendTime);
        needUpdate = false;
        state = MapState.blend;
    }

    
    // Update is called once per frame
    void Update()
    {
        if (state == MapState.none)
            return;

        // The blend value is clamped to 1. With blendSpeed 1 it reaches 1 one second after an
        // upload.
        blendTime += Time.deltaTime * blendSpeed;
        if (blendTime > 1)
        {
            blendTime = 1;
        }
        fogPlaneRender.sharedMaterial.SetFloat("_Blend", blendTime);

        if (state == MapState.blend)
        {
            // Elapsed time adds up while blending and is reset once updateView is entered. While
            // updateView waits for needUpdate, it keeps being reset every frame.
            updateInterval += Time.deltaTime;
            if (updateInterval >= updateFreq)
            {
                state = MapState.updateView;
            }
        }
        else if (state == MapState.updateView)
        {
            calcViewInThread();
            updateInterval = 0;
        }
        else if (state == MapState.updateTexture)
        {
            UpdateTexture();
            // After an upload, _Blend restarts at 0 and climbs back in the branch above.
            blendTime = 0;
            fogPlaneRender.sharedMaterial.SetFloat("_Blend", blendTime);
            state = MapState.blend;
        }
    }

    public bool UpdateTexture()
    {
        
        lock (lockObj)
        {
            return FogOfWarGrid.inst.fogTextrue.UpdateTexture();
        }
    }
}
/// <summary>
/// Holds one viewer's transform, position and radius. calcView reads pos and radius, and
/// removeFromVieList matches on tr.
/// </summary>
public class viewerObj
{
    public Transform tr;
    public Vector3 pos;
    public float radius;
}

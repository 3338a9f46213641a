/*
 * Plays the battle's spine cut-ins (the opening one, a hero's active-skill one): PlaySpine(data) spawns each spine
 * model and spine effect of the data under this object at its ShowTime, with its offset/rotation/scale, returns it
 * to the pool after its LastTime, and when TotalLastTime has passed clears everything and raises OnComplete (always
 * on a later frame, so a handler added just after PlaySpine is called). A new PlaySpine ends the one playing.
 * A component of the battle scene; Instance is the live one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpinePlayManager : MonoBehaviour
{
    public static SpinePlayManager Instance;

    public event Action OnComplete;

    private class Piece
    {
        public string ResName;
        public ResType Type;
        public float ShowTime;
        public float LastTime;
        public Vector3 Position;
        public Vector3 Rotation;
        public Vector3 Scale;
        public bool Started;
        public Transform Instance;
    }

    private List<Piece> m_Pieces = new List<Piece>();
    private SpineData m_Data;
    private float m_PassTime;
    private bool m_IsPlaying;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Clear();
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void PlaySpine(SpineData data)
    {
        Clear();
        m_Data = data;
        m_PassTime = 0f;
        m_IsPlaying = true;
        if (data.SpineModelConfig != null)
        {
            foreach (SpineModelData d in data.SpineModelConfig)
            {
                Add(d.EffectResName, ResType.BattleSpine, d.ShowTime, d.LastTime, new Vector3(d.X, d.Y, d.Z),
                    new Vector3(d.RotationX, d.RotationY, d.RotationZ), new Vector3(d.ScaleX, d.ScaleY, d.ScaleZ));
            }
        }
        if (data.SpineEffectConfig != null)
        {
            foreach (SpineEffectData d in data.SpineEffectConfig)
            {
                Add(d.EffectResName, ResType.BattleSpineEffect, d.ShowTime, d.LastTime, new Vector3(d.X, d.Y, d.Z),
                    new Vector3(d.RotationX, d.RotationY, d.RotationZ), new Vector3(d.ScaleX, d.ScaleY, d.ScaleZ));
            }
        }
    }

    private void Add(string resName, ResType type, float showTime, float lastTime, Vector3 pos, Vector3 rot, Vector3 scale)
    {
        if (string.IsNullOrEmpty(resName) || resName.Trim().Length == 0)
        {
            return;
        }
        Piece piece = new Piece();
        piece.ResName = resName;
        piece.Type = type;
        piece.ShowTime = showTime;
        piece.LastTime = lastTime;
        piece.Position = pos;
        piece.Rotation = rot;
        piece.Scale = scale;
        m_Pieces.Add(piece);
    }

    void Update()
    {
        if (!m_IsPlaying)
        {
            return;
        }
        m_PassTime += Time.deltaTime;
        foreach (Piece piece in m_Pieces)
        {
            if (!piece.Started && m_PassTime >= piece.ShowTime)
            {
                piece.Started = true;
                Piece p = piece;
                PoolTool.Spawn(p.ResName, transform, p.Type, delegate(Transform tran)
                {
                    tran.localPosition = p.Position;
                    tran.localRotation = Quaternion.Euler(p.Rotation);
                    tran.localScale = p.Scale;
                    p.Instance = tran;
                });
            }
            if (piece.Instance != null && m_PassTime >= piece.ShowTime + piece.LastTime)
            {
                PoolTool.Despawn(piece.Instance);
                piece.Instance = null;
            }
        }
        if (m_PassTime >= m_Data.TotalLastTime)
        {
            Clear();
            if (OnComplete != null)
            {
                OnComplete();
            }
        }
    }

    private void Clear()
    {
        foreach (Piece piece in m_Pieces)
        {
            if (piece.Instance != null)
            {
                PoolTool.Despawn(piece.Instance);
            }
        }
        m_Pieces.Clear();
        m_IsPlaying = false;
    }
}

using System;
using UIFrameWork;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;


/// <summary>
/// 游戏的数据
/// </summary>
public class GameStateData
{
}

/// <summary>
/// Base for game states; subclasses override only the hooks they need.
/// </summary>
public abstract class GameState : IState<GameStateData>
{
    protected GameStateEnum m_state;
    public abstract GameStateEnum GetStateEnum();

    #region

    /// <summary>
    /// 进入状态事件
    /// </summary>
    /// <param name="data"></param>
    /// <param name="args"></param>
    public virtual void Enter(GameStateData data, params object[] args)
    {
        
    }

    /// <summary>
    /// 更新状态事件
    /// </summary>
    /// <param name="data"></param>
    public virtual void Update(GameStateData data)
    {
    }

    /// <summary>
    /// 离开状态事件
    /// </summary>
    /// <param name="data"></param>
    /// <param name="args"></param>
    public virtual void Release(GameStateData data, params object[] args)
    {
    }

    public virtual void OnResume()
    {
    }

    public virtual void OnPause()
    {
    }
    #endregion
    /// <summary>
    /// Compares against m_state, which this base never sets, not against GetStateEnum().
    /// </summary>
    public bool KindOf(GameStateEnum state)
    {
        return m_state.Equals(state);
    }
}

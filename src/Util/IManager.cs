using UnityEngine;

namespace Util
{
    public enum ManagerFreeType
    {
        None,//none
        NeedFreeOnChangeMap,//called on level load
        NeedFreeOnResetGame,//called on ReStart Game
        NeedFreeOnDestroyGame,//Never called 
    }




    /// <summary>
    /// Every crossscene manager should inherite from IManager
    /// </summary>
    public interface IManager
    {
        void Free();
        void Dispose();
        void ResetData();
        ManagerFreeType FreeType { get; }
    }


    /// <summary>
    /// Suck state;
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IState<T>
    {
        /// <summary>
        /// args is params, so a caller may pass none; it then arrives as an empty array, not null.
        /// </summary>
        void Enter(T data, params System.Object[] args);
        void Update(T data);
        void Release(T data, params System.Object[] args);
    }
}

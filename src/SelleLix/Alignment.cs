using UnityEngine;

namespace SelleLix {  
/// 정렬방식
public enum Alignment
{
    /// <summary>
    /// None is 0 and is the default. The others count up from LeftTop = 1, so MiddleBot is 6, and
    /// reordering them changes any stored values.
    /// </summary>
    None = 0,
    /// 좌상단
    LeftTop = 1,
    /// 우상단
    RightTop,
    /// 좌하단
    LeftBot,
    /// 우하단
    RightBot,
    /// 중상단
    MiddleTop,
    /// 중하단
    MiddleBot,
    
}
}

public enum CameraShakeType
{
    Camera_Shake     = 0, //抖动
    Camera_ZoomIn    = 1, //放大到近景
    Camera_ZoomOut   = 2, //缩小到远景
    Camera_ZoomRecover=3, //恢复摄像机预设距离

}

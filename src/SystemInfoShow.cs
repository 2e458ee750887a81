/*
 * Draws a column of debug labels with values read from Unity's SystemInfo. They show graphics and
 * system memory in megabytes, shader level, fill rate, processor type and count, operating system,
 * device model, graphics API version, and support for image effects, stencil and 3D textures. The
 * labels are stacked 30 pixels apart, starting at the screen's top-left corner.
 */
using UnityEngine;

public class SystemInfoShow : MonoBehaviour {


    /// <summary>
    /// OnGUI can run several times per frame, once per GUI event, so the labels are drawn again on
    /// each layout and repaint pass.
    /// </summary>
    void OnGUI() {
        //获取显存大小
        GUI.Label(new Rect(0, 0, 500, 50), "显存 : " + SystemInfo.graphicsMemorySize);
        //获取 显卡的像素着色器的性能级别
        GUI.Label(new Rect(0, 30, 500, 50), "着色器性能级别 : " + SystemInfo.graphicsShaderLevel);
        //获取内存
        GUI.Label(new Rect(0, 60, 500, 50), "内存 : " + SystemInfo.systemMemorySize);
        //获取显卡像素填充率
        GUI.Label(new Rect(0, 90, 500, 50), "显卡像素填充率 : " + SystemInfo.graphicsPixelFillrate);
        //获取处理器的类型
        GUI.Label(new Rect(0, 120, 500, 50), "处理器的类型 : " + SystemInfo.processorType);
        //获取处理器的数量
        GUI.Label(new Rect(0, 150, 500, 50), "处理器的数量 : " + SystemInfo.processorCount);
        //获取操作系统字符串
        GUI.Label(new Rect(0, 180, 500, 50), "操作系统 : " + SystemInfo.operatingSystem);
        //显卡是否支持图像后期处理效果
        GUI.Label(new Rect(0, 210, 500, 50), "显卡支持图像后期处理效果 : " + SystemInfo.supportsImageEffects);
        //获取设备的模型
        GUI.Label(new Rect(0, 240, 500, 50), "设备的模型 : " + SystemInfo.deviceModel);
        //获取图像API级别
        GUI.Label(new Rect(0, 270, 500, 50), "图像API级别 : " + SystemInfo.graphicsDeviceVersion);
        //是否支援有模板缓冲器
        GUI.Label(new Rect(0, 300, 500, 50), "缓冲区是否支持 : " + SystemInfo.supportsStencil);
        //获取支持的3D绘图
        GUI.Label(new Rect(0, 330, 500, 50), "是否支持3D绘图 : " + SystemInfo.supports3DTextures);
    }
}

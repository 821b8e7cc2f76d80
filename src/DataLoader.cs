/*
 * Base for loaders that read data files. The constructor picks the folder and file extension from
 * SystemConfig, and subclasses read them from m_resourcePath and m_fileExtention; m_progress and
 * m_finished are left for subclasses to set.
 */
using System;
using ZendaVo.Util;

/// <summary>
/// 从Xml文件里加载数据的数据加载器
/// </summary>
public abstract class DataLoader
{
    protected readonly string m_resourcePath;
    protected readonly string m_fileExtention;

    /// <summary>
    /// 全量配表是否预加载,无影响
    /// </summary>
    protected static readonly bool m_isPreloadData = true;

    /// <summary>
    /// 是否是外部配置，在外部配置时，文件夹不同，文件扩展名不同
    /// </summary>
    protected readonly bool m_isUseOutterConfig;

    /// <summary>
    /// 一次加载的进度+1
    /// </summary>
    protected Action<int, int> m_progress;

    /// <summary>
    /// 加载完成使用
    /// </summary>
    protected Action m_finished;

    protected DataLoader()
    {
        m_isUseOutterConfig = SystemConfig.IsUseOutterConfig;

        // With external config, OutterPath goes in front of the data folder and the extension is
        // always .xml.
        if (m_isUseOutterConfig)
        {
            m_resourcePath = SystemConfig.OutterPath + "data/";
            m_fileExtention = ".xml";
        }
        else
        {
            m_resourcePath = "data/";
            m_fileExtention = SystemConfig.CONFIG_FILE_EXTENSION;
        }
    }
}

/*
 * Supplies indexed pages as RectTransforms, their count and spacing, and takes them back.
 */
using UnityEngine;

public interface IPageProvider
{
    float GetSpacing();

    int GetNumberOfPages();

    RectTransform ProvidePage(int index);

    void RemovePage(int index, RectTransform page);
}

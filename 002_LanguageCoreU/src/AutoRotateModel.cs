/*
 * Spins an exhibition model at a constant rate and, near the end of each turn, advances the
 * material on the try-on model whose parent carries this object's name. FixedUpdate does nothing
 * unless MainManager.Instance.MainScreen is Exhibition; it caches this object's name and the names
 * of the four TryModel parents, then compares them to decide which model the turn belongs to. The
 * IsDo flag fires inside an end-of-turn window and re-arms only after the angle wraps below a
 * lower bound. The index and the ExhibitionIsStartLoadMaterial and IsBeMaterial flags live on each
 * model's ModelJsonManager, and tryManager applies the chosen index.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AutoRotateModel : MonoBehaviour
{
	/// <summary>
	/// Rotation rate in degrees per second around each local axis; v.y also lowers both angle
	/// thresholds below, so a faster spin fires earlier in the turn.
	/// </summary>
	public Vector3 v;
    /// <summary>
    /// These names are read once, on the first Exhibition step, and compared as strings afterwards;
    /// a parent renamed or replaced later is still matched by the old name.
    /// </summary>
    private string objectName;
    private string objectName_1_parent;
    private string objectName_2_parent;
    private string objectName_3_parent;
    private string objectName_4_parent;
    /// <summary>
    /// True when the next step inside the end-of-turn window may advance a material; it is cleared
    /// on firing and set again only once the angle drops below the re-arm bound.
    /// </summary>
    private bool IsDo = true;

    void Start ()
	{
		
	}

    void FixedUpdate()
    {
        // On any other screen the object neither rotates nor changes any model flag.
        if (MainManager.Instance.MainScreen == ScreenName.Exhibition)
        {
            if (objectName == null)
            {
                objectName = this.name;
            }
            if (objectName_1_parent == null)
            {
                // These reads assume tryManager already holds all four parents when the Exhibition
                // screen first runs.
                objectName_1_parent = MainManager.Instance.tryManager.TryModel_1_parent.name;
            }
            if (objectName_2_parent == null)
            {
                objectName_2_parent = MainManager.Instance.tryManager.TryModel_2_parent.name;
            }
            if (objectName_3_parent == null)
            {
                objectName_3_parent = MainManager.Instance.tryManager.TryModel_3_parent.name;
            }
            if (objectName_4_parent == null)
            {
                objectName_4_parent = MainManager.Instance.tryManager.TryModel_4_parent.name;
            }

            // Inside FixedUpdate Time.deltaTime returns the fixed timestep, so the rate in v is
            // per second of game time, independent of frame rate.
            transform.Rotate(v * Time.deltaTime);

            // Fires near the end of a turn. With v.y = 30 the window starts at 359 - 30 - 5 = 324
            // degrees and the re-arm bound is 350 - 30 - 10 = 310, so after firing nothing happens
            // until y wraps past 360 to 0 and reads below 310. A turn therefore fires at most
            // once.
            if (transform.localEulerAngles.y >= 359 - v.y - 5 && IsDo)
            {
                IsDo = false;

                // Acts only when this rotating object has the same name as TryModel_1's parent.
                if (MainManager.Instance.tryManager.TryModel_1 != null && objectName == objectName_1_parent)
                {
                    ModelJsonManager modelJsonManager_target = MainManager.Instance.tryManager.TryModel_1.GetComponent<ModelJsonManager>();
                    if (modelJsonManager_target.ExhibitionIsStartLoadMaterial)
                    {
                        // Spectacle types cycle through materialNameArray; beauty lenses cycle
                        // through MeitongData.model_30d_url instead, and any other type is left
                        // alone.
                        if (modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Functionalglasses
                          || modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Myopiaglasses
                            || modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Sunglasses)
                        {
                            int len = modelJsonManager_target.materialNameArray.Length;
                            // While IsBeMaterial is still false the index is reset to -1, so the
                            // increment yields 0 and the first entry is shown first. With three
                            // entries the sequence runs 0, 1, 2, 0. With an empty array the index
                            // ends at 0, and that 0 is still passed on.
                            if (!modelJsonManager_target.IsBeMaterial)
                            {
                                modelJsonManager_target.materialIndex = -1;
                            }
                            modelJsonManager_target.materialIndex++;
                            if (modelJsonManager_target.materialIndex >= len)
                            {
                                modelJsonManager_target.materialIndex = 0;
                            }
                            // tryManager applies the chosen index to TryModel_1; IsBeMaterial is
                            // set afterwards, so later turns continue from this index instead of
                            // restarting at 0.
                            MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_1,
                                modelJsonManager_target.materialIndex);
                            if (!modelJsonManager_target.IsBeMaterial)
                            {
                                modelJsonManager_target.IsBeMaterial = true;
                            }
                        }
                        else if (modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Beautyglasses)
                        {
                            // Beauty lenses cycle only when MeitongData and its URL list both
                            // exist; otherwise the turn changes nothing, not even the index.
                            if (modelJsonManager_target.MeitongData != null && modelJsonManager_target.MeitongData.model_30d_url != null)
                            {
                                int len = modelJsonManager_target.MeitongData.model_30d_url.Count;
                                if (!modelJsonManager_target.IsBeMaterial)
                                {
                                    modelJsonManager_target.materialIndex = -1;
                                }
                                modelJsonManager_target.materialIndex++;
                                if (modelJsonManager_target.materialIndex >= len)
                                {
                                    modelJsonManager_target.materialIndex = 0;
                                }
                                MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_1,
                                    modelJsonManager_target.materialIndex);
                                if (!modelJsonManager_target.IsBeMaterial)
                                {
                                    modelJsonManager_target.IsBeMaterial = true;
                                }
                            }   
                        }
                    }
                    else
                    {
                        // A firing that finds the flag cleared only sets it, so the material
                        // cycling begins on the following turn.
                        modelJsonManager_target.ExhibitionIsStartLoadMaterial = true;
                    }
                }

                // Same steps as for TryModel_1, applied to TryModel_2 and its parent's name; each
                // of the four blocks tests its own name match, so several run on one firing only
                // if their parents share a name.
                if (MainManager.Instance.tryManager.TryModel_2 != null && objectName == objectName_2_parent)
                {
                    ModelJsonManager modelJsonManager_target = MainManager.Instance.tryManager.TryModel_2.GetComponent<ModelJsonManager>();
                    if (modelJsonManager_target.ExhibitionIsStartLoadMaterial)
                    {
                        if (modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Functionalglasses
                          || modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Myopiaglasses
                            || modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Sunglasses)
                        {
                            int len = modelJsonManager_target.materialNameArray.Length;
                            if (!modelJsonManager_target.IsBeMaterial)
                            {
                                modelJsonManager_target.materialIndex = -1;
                            }
                            modelJsonManager_target.materialIndex++;
                            if (modelJsonManager_target.materialIndex >= len)
                            {
                                modelJsonManager_target.materialIndex = 0;
                            }
                            MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_2,
                                modelJsonManager_target.materialIndex);
                            if (!modelJsonManager_target.IsBeMaterial)
                            {
                                modelJsonManager_target.IsBeMaterial = true;
                            }
                        }
                        else if (modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Beautyglasses)
                        {
                            if (modelJsonManager_target.MeitongData != null && modelJsonManager_target.MeitongData.model_30d_url != null)
                            {
                                int len = modelJsonManager_target.MeitongData.model_30d_url.Count;
                                if (!modelJsonManager_target.IsBeMaterial)
                                {
                                    modelJsonManager_target.materialIndex = -1;
                                }
                                modelJsonManager_target.materialIndex++;
                                if (modelJsonManager_target.materialIndex >= len)
                                {
                                    modelJsonManager_target.materialIndex = 0;
                                }
                                MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_2,
                                    modelJsonManager_target.materialIndex);
                                if (!modelJsonManager_target.IsBeMaterial)
                                {
                                    modelJsonManager_target.IsBeMaterial = true;
                                }
                            }   
                        }
                    }
                    else
                    {
                        modelJsonManager_target.ExhibitionIsStartLoadMaterial = true;
                    }
                }

                // TryModel_3 follows the same steps with its own ModelJsonManager index and flags.
                if (MainManager.Instance.tryManager.TryModel_3 != null && objectName == objectName_3_parent)
                {
                    ModelJsonManager modelJsonManager_target = MainManager.Instance.tryManager.TryModel_3.GetComponent<ModelJsonManager>();
                    if (modelJsonManager_target.ExhibitionIsStartLoadMaterial)
                    {
                        if (modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Functionalglasses
                          || modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Myopiaglasses
                            || modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Sunglasses)
                        {
                            int len = modelJsonManager_target.materialNameArray.Length;
                            if (!modelJsonManager_target.IsBeMaterial)
                            {
                                modelJsonManager_target.materialIndex = -1;
                            }
                            modelJsonManager_target.materialIndex++;
                            if (modelJsonManager_target.materialIndex >= len)
                            {
                                modelJsonManager_target.materialIndex = 0;
                            }
                            MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_3,
                                modelJsonManager_target.materialIndex);
                            if (!modelJsonManager_target.IsBeMaterial)
                            {
                                modelJsonManager_target.IsBeMaterial = true;
                            }
                        }
                        else if (modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Beautyglasses)
                        {
                            if (modelJsonManager_target.MeitongData != null && modelJsonManager_target.MeitongData.model_30d_url != null)
                            {
                                int len = modelJsonManager_target.MeitongData.model_30d_url.Count;
                                if (!modelJsonManager_target.IsBeMaterial)
                                {
                                    modelJsonManager_target.materialIndex = -1;
                                }
                                modelJsonManager_target.materialIndex++;
                                if (modelJsonManager_target.materialIndex >= len)
                                {
                                    modelJsonManager_target.materialIndex = 0;
                                }
                                MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_3,
                                    modelJsonManager_target.materialIndex);
                                if (!modelJsonManager_target.IsBeMaterial)
                                {
                                    modelJsonManager_target.IsBeMaterial = true;
                                }
                            }   
                        }
                    }
                    else
                    {
                        modelJsonManager_target.ExhibitionIsStartLoadMaterial = true;
                    }
                }

                // TryModel_4 likewise; its index is independent of the others, so models with
                // lists of different lengths wrap at different times.
                if (MainManager.Instance.tryManager.TryModel_4 != null && objectName == objectName_4_parent)
                {
                    ModelJsonManager modelJsonManager_target = MainManager.Instance.tryManager.TryModel_4.GetComponent<ModelJsonManager>();
                    if (modelJsonManager_target.ExhibitionIsStartLoadMaterial)
                    {
                        if (modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Functionalglasses
                          || modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Myopiaglasses
                            || modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Sunglasses)
                        {
                            int len = modelJsonManager_target.materialNameArray.Length;
                            if (!modelJsonManager_target.IsBeMaterial)
                            {
                                modelJsonManager_target.materialIndex = -1;
                            }
                            modelJsonManager_target.materialIndex++;
                            if (modelJsonManager_target.materialIndex >= len)
                            {
                                modelJsonManager_target.materialIndex = 0;
                            }
                            MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_4,
                                modelJsonManager_target.materialIndex);
                            if (!modelJsonManager_target.IsBeMaterial)
                            {
                                modelJsonManager_target.IsBeMaterial = true;
                            }
                        }
                        else if (modelJsonManager_target.m_Type == CommodityEntityTypeManager.Entity_Beautyglasses)
                        {
                            if (modelJsonManager_target.MeitongData != null && modelJsonManager_target.MeitongData.model_30d_url != null)
                            {
                                int len = modelJsonManager_target.MeitongData.model_30d_url.Count;
                                if (!modelJsonManager_target.IsBeMaterial)
                                {
                                    modelJsonManager_target.materialIndex = -1;
                                }
                                modelJsonManager_target.materialIndex++;
                                if (modelJsonManager_target.materialIndex >= len)
                                {
                                    modelJsonManager_target.materialIndex = 0;
                                }
                                MainManager.Instance.tryManager.reqUpdateMaterial(MainManager.Instance.tryManager.TryModel_4,
                                    modelJsonManager_target.materialIndex);
                                if (!modelJsonManager_target.IsBeMaterial)
                                {
                                    modelJsonManager_target.IsBeMaterial = true;
                                }
                            }   
                        }
                    }
                    else
                    {
                        modelJsonManager_target.ExhibitionIsStartLoadMaterial = true;
                    }
                }
            }
            else
            {
                // This branch runs on every step that does not fire, whether the angle is below
                // the window or IsDo is already false. Re-arming only well below the window stops
                // a turn from firing twice while the angle stays near the top.
                if (transform.localEulerAngles.y < 350 - v.y - 10)
                {
                    IsDo = true;
                }

                // During the first quarter of a turn every non-null model gets
                // ExhibitionIsStartLoadMaterial, not only the one matched to this object, so by
                // the next end-of-turn window each model is ready to cycle.
                if (transform.localEulerAngles.y <= 90)
                {
                    if (MainManager.Instance.tryManager.TryModel_1 != null)
                    {
                        ModelJsonManager modelJsonManager_target = MainManager.Instance.tryManager.TryModel_1.GetComponent<ModelJsonManager>();
                        // Unlike the firing branch, this one tolerates a model without a
                        // ModelJsonManager and just skips it.
                        if (modelJsonManager_target != null && !modelJsonManager_target.ExhibitionIsStartLoadMaterial)
                        {
                            modelJsonManager_target.ExhibitionIsStartLoadMaterial = true;
                        }
                    }

                    if (MainManager.Instance.tryManager.TryModel_2 != null)
                    {
                        ModelJsonManager modelJsonManager_target = MainManager.Instance.tryManager.TryModel_2.GetComponent<ModelJsonManager>();
                        if (modelJsonManager_target != null && !modelJsonManager_target.ExhibitionIsStartLoadMaterial)
                        {
                            modelJsonManager_target.ExhibitionIsStartLoadMaterial = true;
                        }
                    }

                    if (MainManager.Instance.tryManager.TryModel_3 != null)
                    {
                        ModelJsonManager modelJsonManager_target = MainManager.Instance.tryManager.TryModel_3.GetComponent<ModelJsonManager>();
                        if (modelJsonManager_target != null && !modelJsonManager_target.ExhibitionIsStartLoadMaterial)
                        {
                            modelJsonManager_target.ExhibitionIsStartLoadMaterial = true;
                        }
                    }

                    if (MainManager.Instance.tryManager.TryModel_4 != null)
                    {
                        ModelJsonManager modelJsonManager_target = MainManager.Instance.tryManager.TryModel_4.GetComponent<ModelJsonManager>();
                        if (modelJsonManager_target != null && !modelJsonManager_target.ExhibitionIsStartLoadMaterial)
                        {
                            modelJsonManager_target.ExhibitionIsStartLoadMaterial = true;
                        }
                    }
                }
            }
        }
    }
}

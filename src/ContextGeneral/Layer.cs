/*
 * Map layer definition covering zoom range, vector source, clustering and style. It links to a
 * category, a geometry type, a layer type, a vector format and a feature collection through
 * nullable ids, each paired with a navigation of the same base name. Projects reach the layer
 * through the ProjectsLayers join rows, and extra fields reach it through LayersExtraFields.
 */
using System;
using System.Collections.Generic;

namespace CymeVan.Models.ContextGeneral;

public partial class Layer
{
    public int Id { get; set; }

    public int? TypeId { get; set; }

    public string? Name { get; set; }

    public string? Description { get; set; }

    /// <summary>
    /// ParentId has no navigation here, so a parent layer can only be looked up by its id.
    /// </summary>
    public int? ParentId { get; set; }

    public int? CategoryId { get; set; }

    public int? GeometryTypeId { get; set; }

    public int? UnitId { get; set; }

    public string? LocationCenter { get; set; }

    public int? Zoom { get; set; }

    public int? MinZoom { get; set; }

    public int? MaxZoom { get; set; }

    /// <summary>
    /// LabelMinZoom and LabelMaxZoom are strings while MinZoom and MaxZoom are ints, so the two
    /// pairs can't be compared without parsing.
    /// </summary>
    public string? LabelMinZoom { get; set; }

    public string? LabelMaxZoom { get; set; }

    public int? VectorFormatId { get; set; }

    public string? VectorUrl { get; set; }

    public int? FeaturesCollectionId { get; set; }

    public bool? UseCluster { get; set; }

    public int? ClusterMaxZoom { get; set; }

    public int? ClusterRadius { get; set; }

    public string? LayerStyleProperties { get; set; }

    public bool? IsPublic { get; set; }

    public int? ExternLayerType { get; set; }

    public virtual LayerCategory? Category { get; set; }

    public virtual FeaturesCollection? FeaturesCollection { get; set; }

    public virtual ICollection<GeometriesExtraFieldsValue> GeometriesExtraFieldsValues { get; set; } = new List<GeometriesExtraFieldsValue>();

    public virtual ICollection<LayersExtraField> LayersExtraFields { get; set; } = new List<LayersExtraField>();

    public virtual GeometryType? GeometryType { get; set; }

    public virtual ICollection<ProjectsLayer> ProjectsLayers { get; set; } = new List<ProjectsLayer>();

    public virtual LayerType? Type { get; set; }

    public virtual LayerVectorFormat? VectorFormat { get; set; }
}

/*
 * Keeps the last model received and works out which components and dependency links each new model
 * adds. ApplyUpdatedModel computes and stores that delta, and LastModelDelta reads it back.
 * Anything missing from the new model yields no entry, because only additions are collected.
 */
using System.Collections.Generic;
using Xray.Common;

namespace Xray.Viewer
{
    /// <summary>
    /// One dependency link, from a component to one of its dependents.
    /// </summary>
    public class Pair
    {
        public Pair(Component component,Component dependent)
        {
            Component = component;
            Dependent = dependent;
        }

        public Component Component { get; private set; }
        public Component Dependent { get; private set; }
    }

    public class ModelDeltas
    {
        public ModelDeltas()
        {
            NewComponents = new List<Component>();
            NewDependents = new List<Pair>();
        }

        public IList<Component> NewComponents { get; set; }
        public IList<Pair>  NewDependents { get; set; }
    }

    public class ModelManager
    {
        private Model _currentModel;
        private ModelDeltas _modelDeltas;

        public ModelManager(Model currentModel)
        {
            _currentModel = currentModel;
        }

        public void ApplyUpdatedModel(Model model)
        {
            var newModelDeltas = new ModelDeltas();

            // Membership is tested with Contains here, while the link pass below matches
            // components by full name.
            foreach (var updatedComponent in model.Components)
            {
                 if (!_currentModel.Components.Contains(updatedComponent)) 
                     newModelDeltas.NewComponents.Add(updatedComponent);
            }

            foreach (var serverComponent in model.Components)
            {
                var localComponent = _currentModel.FindComponentByFullName(serverComponent.FullName());
                // A component with no local match has all its links counted as new; otherwise only
                // the links its local copy lacks are counted. Example: old A→{B} and new A→{B,C}
                // plus D→{A} give the pairs (A,C) and (D,A).
                if (localComponent == null)
                {
                    foreach (var dependent in serverComponent.Dependents)
                    {
                        newModelDeltas.NewDependents.Add(new Pair(serverComponent,dependent));
                    }
                }
                else
                {
                    foreach (var dependent in serverComponent.Dependents)
                    {
                        if (!localComponent.Dependents.Contains(dependent))
                        {
                            newModelDeltas.NewDependents.Add(new Pair(serverComponent,dependent));
                        }
                    }
                }
            }
            // The new model replaces the old one entirely, so the next delta is measured against
            // it.
            _currentModel = model;
            _modelDeltas = newModelDeltas;
        }

        public ModelDeltas LastModelDelta()
        {
            // Null until ApplyUpdatedModel has run once.
            return _modelDeltas;
        }
    }
}

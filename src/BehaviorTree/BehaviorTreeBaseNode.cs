/*
 * Core node types of the behavior tree. Every node exposes Proc(RoleLogic) returning success or
 * failure, and evaluation starts from BehaviorTreeRootNode. Composite nodes keep ordered children:
 * SelectorNode stops at the first success and SequenceNode at the first failure, while
 * DecoratorNode forwards to a single child. Each AddChild returns the node itself, so trees are
 * built by chaining calls, and leaves derive from ActionNode or ConditionNode and override Proc.
 */
using System.Collections.Generic;
using UnityEngine;
namespace BehaviorTree
{
    /// <summary>
    /// 行为树根节点
    /// </summary>
    public class BehaviorTreeRootNode : IBehaviorTreeNode
    {
        public IBehaviorTreeNode root;

        public BehaviorTreeRootNode()
        { }

        /// <summary>
        /// Virtual hook, empty here, that runs before the tree on every Proc call.
        /// </summary>
        public virtual void updateProc(RoleLogic theOwner)
        { }

        public bool Proc(RoleLogic theOwner)
        {
            updateProc(theOwner);
            // root must be set through AddChild first, and its result is returned unchanged.
            bool result = root.Proc(theOwner);
            return result;
        }

        public IBehaviorTreeNode AddChild(IBehaviorTreeNode root)
        {
            // Replaces any earlier root instead of adding to it. The parameter shadows the field,
            // which is why this.root is needed.
            this.root = root;
            return this;
        }
    }

    /// <summary>
    /// v 行为节点
    /// </summary>
    public class ActionNode : IBehaviorTreeNode
    {
        public ActionNode()
        { }
        /// <summary>
        /// The default fails, so an action without an override stops sequences and lets selectors
        /// move on.
        /// </summary>
        public virtual bool Proc(RoleLogic theOwner)
        {
            return false;
        }
    }

    /// <summary> 
    /// v 条件节点
    /// </summary>
    public class ConditionNode : IBehaviorTreeNode
    {
        public ConditionNode()
        { }
        /// <summary>
        /// Same default failure as ActionNode, for conditions without an override.
        /// </summary>
        public virtual bool Proc(RoleLogic theOwner)
        {
            return false;
        }
    }

    /// <summary>
    /// v 复合节点 用于排序
    /// </summary>
    public class CompositeNode : IBehaviorTreeNode
    {
        protected List<IBehaviorTreeNode> children = new List<IBehaviorTreeNode>();

        public CompositeNode()
        {
        }

        /// <summary>
        /// A plain CompositeNode succeeds without visiting its children; ordering comes only from
        /// the subclasses.
        /// </summary>
        public virtual bool Proc(RoleLogic theOwner)
        {
            return true;
        }

        public int Count()
        {
            return children.Count;
        }

        public IBehaviorTreeNode AddChild(IBehaviorTreeNode _node)
        {
            children.Add(_node);
            return this;
        }

        public IBehaviorTreeNode insertChild(int idx, IBehaviorTreeNode _node)
        {
            children.Insert(idx, _node);
            return this;
        }

        public void DelChild(IBehaviorTreeNode _node)
        {
            // List.Remove drops only the first occurrence of that node.
            children.Remove(_node);
        }

        public void ClearChildren()
        {
            children.Clear();
        }
    }

    /// <summary>
    /// 装饰节点
    /// </summary>
    public class DecoratorNode : IBehaviorTreeNode
    {
        protected IBehaviorTreeNode child;

        public DecoratorNode()
        { }

        public virtual bool Proc(RoleLogic theOwner)
        {
            return child.Proc(theOwner);
        }

        public IBehaviorTreeNode AddChild(IBehaviorTreeNode _child)
        {
            child = _child;
            return this;
        }
    }

    /// <summary>
    /// v 选择节点 一真即真
    /// </summary>
    public class SelectorNode : CompositeNode
    {
        public SelectorNode()
        {
        }

        public override bool Proc(RoleLogic theOwner)
        {
            // Children run in insertion order, and an empty selector fails. Example: with children
            // [false, true, X], the result is true and X is never called.
            for (int i = 0; i < children.Count; ++i)
            {
                if (children[i].Proc(theOwner))
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// v 序列节点 一假即假
    /// </summary>
    public class SequenceNode : CompositeNode
    {
        public SequenceNode()
        {
        }

        public override bool Proc(RoleLogic theOwner)
        {
            // An empty sequence succeeds. Example: with children [true, false, X], the result is
            // false and X is never called.
            for (int i = 0; i < children.Count; ++i)
            {
                if (!children[i].Proc(theOwner))
                    return false;
            }
            return true;
        }
    }
}

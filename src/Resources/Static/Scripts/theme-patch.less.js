 .dx-list-item-selected { background-color: @base-accent; color: @toolbar-color; }
